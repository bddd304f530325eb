/*
 * XML model of one scenario in a template. It holds an Id, the kind of backend, the REST request,
 * SQL query or NoSQL command to run, rule groups that select parts of the response, variables read
 * from the matched parts, and outputs. The constructor defaults to REST and fills each child and
 * array with an empty instance. The ShouldSerialize methods follow the naming pattern that
 * XmlSerializer and Newtonsoft honour, so only the payload for the current ScenarioType is
 * written.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CrmIntegration
{
    [XmlRoot(ElementName = "Scenario")]
    public class ProtocolScenario
    {
        public ProtocolScenario()
        {
            ScenarioType = ScenarioType.REST;
            Request = new ScenarioRequest();
            Query = new ScenarioQuery();
            Command = new ScenarioCommand();
            RuleGroups = new MatchingRuleGroup[0];
            Variables = new ScenarioVariable[0];
            Outputs = new ScenarioOutputs();
        }

        [XmlAttribute("Id")]
        public string Id { get; set; }
        [XmlAttribute("Type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ScenarioType ScenarioType { get; set; }
        [XmlAttribute("EntityId")]
        public string EntityId { get; set; }
        [XmlAttribute("EntityOrder")]
        public string EntityOrder { get; set; }
        [XmlElement(ElementName = "Request")]
        public ScenarioRequest Request { get; set; }
        [XmlElement(ElementName = "Query")]
        public ScenarioQuery Query { get; set; }
        [XmlElement(ElementName = "Command")]
        public ScenarioCommand Command { get; set; }
        /// <summary>
        /// XmlElement on an array adds no wrapper element, so each Rules element becomes one group
        /// holding its own Rule elements.
        /// </summary>
        [XmlElement("Rules")]
        public MatchingRuleGroup[] RuleGroups { get; set; }
        [XmlArray("Variables")]
        [XmlArrayItem("Variable")]
        public ScenarioVariable[] Variables { get; set; }
        [XmlElement("Outputs")]
        public ScenarioOutputs Outputs { get; set; }

        public bool ShouldSerializeRequest()
        {
            return ScenarioType == ScenarioType.REST;
        }

        public bool ShouldSerializeQuery()
        {
            return ScenarioType == ScenarioType.SQLDatabase;
        }

        public bool ShouldSerializeCommand()
        {
            return ScenarioType == ScenarioType.NoSQLDatabase;
        }
    }

    public class ScenarioOutputs
    {
        public ScenarioOutputs()
        {
            Items = new ScenarioOutput[0];
        }

        [XmlElement("Output")]
        public ScenarioOutput[] Items { get; set; }
        [XmlAttribute(AttributeName = "Next")]
        public string Next { get; set; }
        [XmlAttribute("AllowEmpty")]
        public bool AllowEmpty { get; set; }
    }

    public class ScenarioVariable
    {
        public ScenarioVariable()
        {
            Filter = new MatchingRule[0];
        }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The path can come from element text or from the Path attribute; Path prefers the
        /// attribute when both are present.
        /// </summary>
        [XmlText]
        public string PathInternal { get; set; }

        [XmlAttribute("LookupValue")]
        public string LookupValue { get; set; }

        [XmlAttribute("Path")]
        public string PathAttribute { get; set; }

        public string Path => PathAttribute ?? PathInternal;

        [XmlArray("Filter")]
        [XmlArrayItem("Rule")]
        public MatchingRule[] Filter { get; set; }
    }

    public class MatchingRuleGroup
    {
        public MatchingRuleGroup()
        {
            Rules = new MatchingRule[0];
        }

        [XmlElement("Rule")]
        public MatchingRule[] Rules { get; set; }
    }

    public class MatchingRule
    {
        public MatchingRule()
        {
        }

        /// <summary>
        /// Dot-separated path into the response; ResponseMatcher treats a * element as any property
        /// name.
        /// </summary>
        [XmlText]
        public string Path { get; set; }

        [XmlAttribute("Type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public MatchingType MatchingType { get; set; }

        /// <summary>
        /// Read only by the Equals matching type, which parses it as an expression before
        /// comparing.
        /// </summary>
        [XmlAttribute("Ethalon")]
        public string Ethalon { get; set; }
    }

    public class ScenarioOutput
    {
        public ScenarioOutput()
        {
        }

        [XmlAttribute("Type")]
        public string OutputType { get; set; }

        [XmlAttribute("Passes")]
        public int Passes { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }
    }
}
