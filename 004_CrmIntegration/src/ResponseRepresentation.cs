using System.Collections.Generic;

namespace CrmIntegration
{
    /// <summary>
    /// A parsed response as a tree: a node is a plain value, an object with named properties, or
    /// a list of child nodes. Rules and variables walk it by property names.
    /// </summary>
    public class ResponseRepresentation
    {
        public object Value { get; private set; }

        public IDictionary<string, ResponseRepresentation> Properties { get; private set; }

        public IList<ResponseRepresentation> Childs { get; private set; }

        public static ResponseRepresentation AsValue(object value)
        {
            return new ResponseRepresentation { Value = value };
        }

        public static ResponseRepresentation AsObject(IDictionary<string, ResponseRepresentation> properties)
        {
            return new ResponseRepresentation { Properties = properties };
        }

        public static ResponseRepresentation AsArray(IList<ResponseRepresentation> childs)
        {
            return new ResponseRepresentation { Childs = childs };
        }
    }
}
