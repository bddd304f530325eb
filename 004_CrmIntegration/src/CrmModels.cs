/*
 * Defines the XML- and JSON-serializable models: scenario commands and HTTP requests whose
 * payloads are trees of RequestObject, RequestArray and RequestValue nodes, protocol
 * authentication and parameter descriptors, and the CrmSearchResult record returned by a CRM
 * lookup. The tree nodes share the Key, If and SkipIf attributes they inherit from RequestItem.
 * XmlSerializer maps attributes and elements by the names given in the attributes, and Json.NET
 * writes the marked enums by name through StringEnumConverter. Constructors seed empty arrays and
 * child objects so that the ShouldSerialize methods can run on a freshly built instance, and those
 * methods let empty sections be left out of the output. CrmNumberProcessor matches phonebook
 * entries to a CrmSearchResult by ContactUrl and copies its name, photo, company, email and phone
 * fields into them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TCXLicenseWrapper;

namespace CrmIntegration
{
    [XmlRoot(ElementName = "Command")]
    public class ScenarioCommand
    {
        /// <summary>
        /// CommandData starts as an empty RequestObject rather than null because
        /// ShouldSerializeCommandData dereferences it without a null test.
        /// </summary>
        public ScenarioCommand()
        {
            CommandData = new RequestObject();
        }

        [XmlAttribute(AttributeName = "SkipIf")]
        public string SkipIf { get; set; }

        [XmlAttribute(AttributeName = "DatabaseType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NoSQLDatabaseType DatabaseType { get; set; }

        [XmlAttribute(AttributeName = "ConnectionString")]
        public string ConnectionString { get; set; }

        [XmlAttribute(AttributeName = "Database")]
        public string Database { get; set; }

        [XmlAttribute(AttributeName = "Collection")]
        public string Collection { get; set; }

        [XmlAttribute(AttributeName = "CommandPasses")]
        public int CommandPasses { get; set; }

        [XmlAttribute(AttributeName = "CommandType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NoSQLDatabaseCommandType CommandType { get; set; }

        [XmlAttribute(AttributeName = "Command")]
        public string Command { get; set; }

        [XmlElement("CommandData")]
        public RequestObject CommandData { get; set; }

        /// <summary>
        /// XmlSerializer and Json.NET both call a public method named ShouldSerialize plus the
        /// property name to decide whether to write that property. Here the CommandData element is
        /// written only when HasContent reports content, and a null CommandData would throw.
        /// </summary>
        public bool ShouldSerializeCommandData() => CommandData.HasContent();
    }

    [XmlRoot(ElementName = "Request")]
    public class ScenarioRequest
    {
        /// <summary>
        /// Headers and PostValues start empty, not null, because ShouldSerializeHeaders and
        /// ShouldSerializePostValues read them directly.
        /// </summary>
        public ScenarioRequest()
        {
            Headers = new RequestValue[0];
            PostValues = new RequestObject();
        }

        [XmlAttribute(AttributeName = "SkipIf")]
        public string SkipIf { get; set; }

        [XmlAttribute(AttributeName = "Url")]
        public string Url { get; set; }

        [XmlAttribute(AttributeName = "MessagePasses")]
        public int MessagePasses { get; set; }

        [XmlAttribute(AttributeName = "Message")]
        public string Message { get; set; }

        [XmlAttribute(AttributeName = "RequestContentType")]
        public string RequestContentType { get; set; }

        [XmlAttribute(AttributeName = "RequestEncoding")]
        [JsonConverter(typeof(StringEnumConverter))]
        public RequestEncodingType RequestEncoding { get; set; }

        [XmlAttribute(AttributeName = "RequestType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public RequestType RequestType { get; set; }

        [XmlAttribute(AttributeName = "ResponseType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ResponseType ResponseType { get; set; }

        /// <summary>
        /// XmlArray together with XmlArrayItem nests the headers as Value elements inside a Headers
        /// wrapper. RequestObject differs: its Value elements sit directly under the parent.
        /// </summary>
        [XmlArray("Headers")]
        [XmlArrayItem("Value")]
        public RequestValue[] Headers { get; set; }

        [XmlElement("PostValues")]
        public RequestObject PostValues { get; set; }

        /// <summary>
        /// This follows the same ShouldSerialize convention: an empty Headers array drops the whole
        /// Headers wrapper element, and Any throws if Headers was set to null.
        /// </summary>
        public bool ShouldSerializeHeaders() => Headers.Any();
        public bool ShouldSerializePostValues() => PostValues.HasContent();
    }

    /// <summary>
    /// Holds the attributes shared by every node of the request tree; the strings are stored as
    /// given, with no parsing in this file.
    /// </summary>
    public abstract class RequestItem
    {
        [XmlAttribute(AttributeName = "Key")]
        public string Key { get; set; }

        [XmlAttribute(AttributeName = "If")]
        public string If { get; set; }

        [XmlAttribute(AttributeName = "SkipIf")]
        public string SkipIf { get; set; }
    }

    public class RequestObject : RequestItem
    {
        /// <summary>
        /// All three child arrays start empty, so code walking a node built here can iterate its
        /// children without null checks.
        /// </summary>
        public RequestObject()
        {
            Values = new RequestValue[0];
            Objects = new RequestObject[0];
            Arrays = new RequestArray[0];
        }

        /// <summary>
        /// Plain XmlElement on an array means no wrapper element. Value, Object and Array children
        /// land in separate arrays by kind, so their relative order across kinds is not kept.
        /// </summary>
        [XmlElement("Value")]
        public RequestValue[] Values { get; set; }

        [XmlElement("Object")]
        public RequestObject[] Objects { get; set; }

        [XmlElement("Array")]
        public RequestArray[] Arrays { get; set; }
    }

    public class RequestArray : RequestItem
    {
        public RequestArray()
        {
            Items = new RequestItem[0];
        }

        /// <summary>
        /// The three XmlElement attributes let one array hold mixed children. The element name
        /// picks the concrete type (Value to RequestValue, Object to RequestObject, Array to
        /// RequestArray), and document order is preserved in Items.
        /// </summary>
        [XmlElement("Value", typeof(RequestValue))]
        [XmlElement("Object", typeof(RequestObject))]
        [XmlElement("Array", typeof(RequestArray))]
        public RequestItem[] Items { get; set; }
    }

    public class RequestValue : RequestItem
    {
        public RequestValue()
        {
        }

        [XmlAttribute(AttributeName = "Passes")]
        public int Passes { get; set; }

        /// <summary>
        /// XmlText maps the element's inner text, so a Value element whose text is abc yields Value
        /// abc.
        /// </summary>
        [XmlText]
        public string Value { get; set; }

        [XmlAttribute(AttributeName = "Type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ValueType ValueType { get; set; }
    }

    public class ProtocolAuthentication
    {
        /// <summary>
        /// Type defaults to AuthenticationType.No, which an element without a Type attribute keeps.
        /// </summary>
        public ProtocolAuthentication()
        {
            Values = System.Array.Empty<string>();
            Type = AuthenticationType.No;
        }

        [XmlAttribute(AttributeName = "Type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AuthenticationType Type { get; set; }

        /// <summary>
        /// These are unwrapped Value elements; each one's text becomes one string, in document
        /// order.
        /// </summary>
        [XmlElement(ElementName = "Value")]
        public string[] Values { get; set; }
    }

    public class ProtocolParameter
    {
        public ProtocolParameter() { }

        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "Type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ParameterType Type { get; set; }

        [XmlAttribute(AttributeName = "Parent")]
        public string Parent { get; set; }

        [XmlAttribute(AttributeName = "Editor")]
        [JsonConverter(typeof(StringEnumConverter))]
        public EditorType Editor { get; set; }

        [XmlAttribute(AttributeName = "Title")]
        public string Title { get; set; }

        [XmlAttribute(AttributeName = "Validation")]
        public string Validation { get; set; }

        [XmlAttribute(AttributeName = "Default")]
        public string Default { get; set; }

        /// <summary>
        /// ListValuesText holds the raw comma-separated attribute, and ListValues below is its
        /// parsed view.
        /// </summary>
        [XmlAttribute(AttributeName = "ListValues")]
        public string ListValuesText { get; set; }

        /// <summary>
        /// Computed on every read and excluded from XML. It splits on commas with no trimming, so
        /// "a, b" gives "a" and " b", an empty string gives one empty item, and null gives an empty
        /// array.
        /// </summary>
        [XmlIgnore]
        public string[] ListValues => ListValuesText?.Split(',') ?? System.Array.Empty<string>();

        [XmlAttribute(AttributeName = "RequestUrl")]
        public string RequestUrl { get; set; }

        [XmlAttribute(AttributeName = "RequestUrlParameters")]
        public string RequestUrlParameters { get; set; }

        [XmlAttribute(AttributeName = "ResponseScenario")]
        public string ResponseScenario { get; set; }
    }

    /// <summary>
    /// Result of a CRM contact lookup. ContactUrl serves as the contact's identity and is compared
    /// against PhoneBookEntry.CrmContactData when the phonebook is synced.
    /// </summary>
    public class CrmSearchResult
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string ContactUrl { get; set; }

        public string CompanyName { get; set; }

        public string PhotoUrl { get; set; }

        public ContactType ContactType { get; set; }

        public string PhoneBusiness { get; set; }

        public string PhoneBusiness2 { get; set; }

        public string PhoneHome { get; set; }

        public string PhoneHome2 { get; set; }

        public string PhoneMobile { get; set; }

        public string PhoneMobile2 { get; set; }

        public string PhoneOther { get; set; }

        public string FaxBusiness { get; set; }

        public string FaxHome { get; set; }

        public string Pager { get; set; }

        public string ContactRawData { get; set; }

        /// <summary>
        /// Readonly fixes only the reference; the dictionary itself starts empty and callers add to
        /// it.
        /// </summary>
        public readonly Dictionary<string, string> UnparsedOutputs = new Dictionary<string, string>();

        /// <summary>
        /// Lazy iterator over the non-empty phone, fax and pager fields in a fixed order: business,
        /// business2, home, home2, mobile, mobile2, other, fax business, fax home, pager. Email is
        /// not included, so a result with only PhoneMobile set yields exactly that one number.
        /// </summary>
        internal IEnumerable<string> GetAllPhoneNumbers()
        {
            if (!string.IsNullOrEmpty(PhoneBusiness))
                yield return PhoneBusiness;
            if (!string.IsNullOrEmpty(PhoneBusiness2))
                yield return PhoneBusiness2;
            if (!string.IsNullOrEmpty(PhoneHome))
                yield return PhoneHome;
            if (!string.IsNullOrEmpty(PhoneHome2))
                yield return PhoneHome2;
            if (!string.IsNullOrEmpty(PhoneMobile))
                yield return PhoneMobile;
            if (!string.IsNullOrEmpty(PhoneMobile2))
                yield return PhoneMobile2;
            if (!string.IsNullOrEmpty(PhoneOther))
                yield return PhoneOther;
            if (!string.IsNullOrEmpty(FaxBusiness))
                yield return FaxBusiness;
            if (!string.IsNullOrEmpty(FaxHome))
                yield return FaxHome;
            if (!string.IsNullOrEmpty(Pager))
                yield return Pager;
        }

        /// <summary>
        /// Returns true when any of first name, last name or company name is non-empty, so a
        /// company-only contact counts as named.
        /// </summary>
        internal bool HasName()
        {
            return !string.IsNullOrEmpty(FirstName) || !string.IsNullOrEmpty(LastName) || !string.IsNullOrEmpty(CompanyName);
        }
    }
}
