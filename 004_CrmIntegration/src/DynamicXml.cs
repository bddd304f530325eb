/*
 * Wraps an XML element so that its attributes and child elements can be read as dynamic members;
 * nested elements are wrapped again and leaf elements come back as their text.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;

namespace CrmIntegration
{
    public class DynamicXml : DynamicObject
    {
        private readonly XElement _root;
        private DynamicXml(XElement root)
        {
            _root = root;
        }
        public static DynamicXml Parse(string xmlString)
        {
            return new DynamicXml(XDocument.Parse(xmlString).Root);
        }
        public static DynamicXml Load(string filename)
        {
            return new DynamicXml(XDocument.Load(filename).Root);
        }

        /// <summary>
        /// Checks in this order: an attribute wins, then several same-named children become a list,
        /// then a single child is returned. For &lt;c
        /// id="7"&gt;&lt;p&gt;1&lt;/p&gt;&lt;p&gt;2&lt;/p&gt;&lt;/c&gt;, id gives "7" and p gives a
        /// list holding "1" and "2".
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = null;

            var attribute = _root.Attribute(binder.Name);
            if (attribute != null)
            {
                result = attribute.Value;
                return true;
            }

            var elements = _root.Elements(binder.Name);
            if (elements.Count() > 1)
            {
                result = elements.Select(n => n.HasElements ? new DynamicXml(n) : (object)n.Value).ToList();
                return true;
            }

            var element = _root.Element(binder.Name);
            if (element != null)
            {
                result = element.HasElements ? new DynamicXml(element) : (object)element.Value;
                return true;
            }

            // Returns true with a null result when nothing matches, so a missing member reads as
            // null instead of raising a binder error.
            return true;
        }
    }
}
