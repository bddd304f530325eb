/*
 * Snapshot of one root-to-leaf route found by ResponseMatcher, used to resolve later rule and
 * variable paths relative to that match. Paths are dot-separated names. GetStack rebuilds a
 * matcher stack along the shared prefix and then branches to a sibling. GetRepresentation walks
 * the same prefix and then does plain property lookups. GetValue reads the resolved value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LoggerNet;

namespace CrmIntegration
{
    public class MatchingPath
    {
        /// <summary>
        /// Filled from Stack.ToArray, which lists the top first. Index 0 is therefore the deepest
        /// element and the last entry is the root, so index Length-2-i is the element reached by
        /// path element i.
        /// </summary>
        readonly MatchingElement[] _elements;

        internal static string[] GetPathElements(MatchingRule rule)
        {
            return rule.Path.Split('.');
        }

        internal static string[] GetPathElements(ScenarioVariable variable)
        {
            return variable.Path.Split('.');
        }

        public MatchingPath(Stack<MatchingElement> stack)
        {
            _elements = stack.ToArray();
        }

        /// <summary>
        /// Returns null when a path element differs from the matched route and the parent has no
        /// such property. Example: the route root, contacts, phone with the path contacts.name
        /// pushes root and contacts, then name from the contacts object, giving depth 3, which
        /// ResponseMatcher reads as two path elements consumed.
        /// </summary>
        public Stack<MatchingElement> GetStack(string[] pathElements)
        {
            var stack = new Stack<MatchingElement>();
            stack.Push(_elements.Last());
            for (int i = 0; i < Math.Min(_elements.Length - 1, pathElements.Length); i++)
            {
                var matchingElement = _elements[_elements.Length - 2 - i];
                if (matchingElement.Name == pathElements[i])
                {
                    stack.Push(matchingElement);
                }
                else
                {
                    if (matchingElement.ParentObj == null)
                        break;

                    if (matchingElement.ParentObj.Properties.TryGetValue(pathElements[i], out var obj))
                    {
                        stack.Push(new MatchingElement(pathElements[i], obj, matchingElement.ParentObj));
                        break;
                    }

                    return null;
                }
            }

            return stack;
        }

        public ResponseRepresentation GetRepresentation(string[] pathElements)
        {
            ResponseRepresentation responseRepresentation = _elements.Last().Obj;

            int i = 0;
            for (; i < Math.Min(_elements.Length - 1, pathElements.Length); i++)
            {
                var matchingElement = _elements[_elements.Length - 2 - i];
                if (matchingElement.Name == pathElements[i])
                {
                    responseRepresentation = matchingElement.Obj;
                }
                else
                {
                    // At the first differing name, the lookup restarts from that element's parent.
                    // The loop breaks before i advances, so the while loop looks up the same path
                    // element on the parent.
                    responseRepresentation = matchingElement.ParentObj;
                    break;
                }
            }

            while (i < pathElements.Length && responseRepresentation.Properties != null 
                && responseRepresentation.Properties.TryGetValue(pathElements[i], out responseRepresentation))
            {
                i++;
            }

            if (i < pathElements.Length)
            {
                Log.Debug("CRM: Unknown path element: " + pathElements[i] + ". Null value is returned.");
                return null;
            }

            return responseRepresentation;
        }

        public object GetValue(string[] pathElements, string lookupValue = null)
        {
            ResponseRepresentation responseRepresentation = GetRepresentation(pathElements);
            // With a lookup value, this maps a value back to its key: properties {1: Home, 2:
            // Work} with lookup Work return 2. When nothing matches, the representation's own
            // Value is returned.
            if (responseRepresentation?.Properties != null && !string.IsNullOrEmpty(lookupValue))
            {
                foreach(var responseProperty in responseRepresentation.Properties)
                {
                    if (lookupValue == responseProperty.Value?.Value?.ToString())
                        return responseProperty.Key;
                }
            }

            return responseRepresentation?.Value;
        }
    }
}
