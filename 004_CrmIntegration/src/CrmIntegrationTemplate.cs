/*
 * XML model of one CRM integration template. The root Crm element carries country, name, version
 * and emoji support as attributes, and its children hold number rules, connection limits,
 * parameters, authentication and scenarios. Newtonsoft attributes on nested members let the same
 * objects work with JSON. The constructor gives each array an empty instance and creates an
 * authentication object, so code such as the scenario checks in the extension methods can
 * enumerate a new template without null tests.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CrmIntegration
{
    [XmlRoot(ElementName = "Crm")]
    public class CrmIntegrationTemplate
    {
        public CrmIntegrationTemplate()
        {
            Parameters = new ProtocolParameter[0];
            Scenarios = new ProtocolScenario[0];
            Authentication = new ProtocolAuthentication();
        }

        [XmlAttribute(AttributeName = "Country")]
        public string Country { get; set; }
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "Version")]
        public int Version { get; set; }
        [XmlAttribute(AttributeName = "SupportsEmojis")]
        public bool SupportsEmojis { get; set; }
        [XmlElement(ElementName = "Number")]
        public NumberOptions NumberOptions { get; set; }
        [XmlElement(ElementName = "Connection")]
        public ConnectionOptions ConnectionOptions { get; set; }
        [XmlArray("Parameters")]
        [XmlArrayItem("Parameter")]
        public ProtocolParameter[] Parameters { get; set; }
        [XmlElement(ElementName = "Authentication")]
        public ProtocolAuthentication Authentication { get; set; }
        [XmlArray("Scenarios")]
        [XmlArrayItem("Scenario")]
        public ProtocolScenario[] Scenarios { get; set; }

        /// <summary>
        /// Returns Name so lists and logs show the template name, which is null when Name is unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class NumberOptions
    {
        public NumberOptions()
        {
        }

        /// <summary>
        /// Written to JSON as the enum member name rather than its number.
        /// </summary>
        [XmlAttribute(AttributeName = "Prefix")]
        [JsonConverter(typeof(StringEnumConverter))]
        public InternationalPrefix Prefix { get; set; }
        [XmlAttribute(AttributeName = "MaxLength")]
        public string MaxLength { get; set; }
    }

    public class ConnectionOptions
    {
        public ConnectionOptions()
        {
        }

        [XmlAttribute(AttributeName = "MaxConcurrentRequests")]
        public int MaxConcurrentRequests { get; set; }
    }
}
