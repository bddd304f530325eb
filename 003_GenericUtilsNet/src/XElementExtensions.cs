using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GenericUtilsNet {
    public static class XElementExtensions {
        /// <summary>The attribute's value, or null when the element has no such attribute.</summary>
        public static string GetAttribute(this XElement element, string name) {
            return element.Attribute(name)?.Value;
        }

        /// <summary>The first child element of that name, or null when there is none.</summary>
        public static XElement SelectSingleNode(this XElement element, string name) {
            return element.Element(name);
        }

        /// <summary>The <paramref name="item"/> elements inside the <paramref name="container"/> child; empty when there is no container.</summary>
        public static IEnumerable<XElement> SelectNodes(this XElement element, string container, string item) {
            return element.Element(container)?.Elements(item) ?? Enumerable.Empty<XElement>();
        }
    }
}
