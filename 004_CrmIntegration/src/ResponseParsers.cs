using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CrmIntegration
{
    /// <summary>
    /// Chooses the parser for a request's response type.
    /// </summary>
    internal class ResponseParserFactory
    {
        private readonly ProcessingContext _context;

        public ResponseParserFactory(ProcessingContext context)
        {
            _context = context;
        }

        public IResponseParser GetParser(ScenarioRequest request)
        {
            switch (request.ResponseType)
            {
                case ResponseType.Xml:
                    return new XmlResponseParser();
                case ResponseType.PlainText:
                    return new PlainTextResponseParser();
                default:
                    return new JsonResponseParser();
            }
        }
    }

    /// <summary>
    /// Objects become properties, arrays children and everything else a value. Dates are kept as
    /// the text the response holds.
    /// </summary>
    internal class JsonResponseParser : IResponseParser
    {
        public ResponseRepresentation Parse(string responseText)
        {
            using (var reader = new JsonTextReader(new StringReader(responseText)) { DateParseHandling = DateParseHandling.None })
            {
                return FromToken(JToken.ReadFrom(reader));
            }
        }

        private static ResponseRepresentation FromToken(JToken token)
        {
            switch (token)
            {
                case JObject obj:
                    return ResponseRepresentation.AsObject(obj.Properties().ToDictionary(p => p.Name, p => FromToken(p.Value)));
                case JArray array:
                    return ResponseRepresentation.AsArray(array.Select(FromToken).ToList());
                default:
                    return ResponseRepresentation.AsValue(((JValue)token).Value);
            }
        }
    }

    /// <summary>
    /// The root element's attributes and child elements become its properties; child elements that
    /// repeat a name become children of one property, and an element with only text is a value.
    /// </summary>
    internal class XmlResponseParser : IResponseParser
    {
        public ResponseRepresentation Parse(string responseText)
        {
            return FromElement(XDocument.Parse(responseText).Root);
        }

        private static ResponseRepresentation FromElement(XElement element)
        {
            if (!element.HasElements && !element.HasAttributes)
                return ResponseRepresentation.AsValue(element.Value);

            var properties = element.Attributes().ToDictionary(a => a.Name.LocalName, a => ResponseRepresentation.AsValue(a.Value));
            foreach (var group in element.Elements().GroupBy(e => e.Name.LocalName))
            {
                properties[group.Key] = group.Count() == 1
                    ? FromElement(group.First())
                    : ResponseRepresentation.AsArray(group.Select(FromElement).ToList());
            }
            return ResponseRepresentation.AsObject(properties);
        }
    }

    /// <summary>
    /// The whole text is one value.
    /// </summary>
    internal class PlainTextResponseParser : IResponseParser
    {
        public ResponseRepresentation Parse(string responseText)
        {
            return ResponseRepresentation.AsValue(responseText);
        }
    }
}
