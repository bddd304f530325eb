/*
 * SQL settings of a scenario, written only when the scenario type is SQLDatabase. They hold an
 * optional SkipIf expression, the database kind (written to JSON as the enum name), the connection
 * string, the statement and its StatementPasses count.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CrmIntegration
{
    [XmlRoot(ElementName = "Query")]
    public class ScenarioQuery
    {
        public ScenarioQuery()
        {
        }

        [XmlAttribute("SkipIf")]
        public string SkipIf { get; set; }
        [XmlAttribute("DatabaseType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public SQLDatabaseType DatabaseType { get; set; }
        [XmlAttribute("ConnectionString")]
        public string ConnectionString { get; set; }
        [XmlAttribute("StatementPasses")]
        public int StatementPasses { get; set; }
        [XmlAttribute("Statement")]
        public string Statement { get; set; }
    }
}
