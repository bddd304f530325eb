/*
 * Immutable record of one step in a matched route: the property name, the object reached, and the
 * object it was read from; the root step that ResponseMatcher builds has neither name nor parent.
 */
using TcxLexicalParser;

namespace CrmIntegration
{
    public struct MatchingElement
    {
        public readonly string Name;
        public readonly ResponseRepresentation Obj;
        public readonly ResponseRepresentation ParentObj;
        
        public MatchingElement(string name, ResponseRepresentation obj, ResponseRepresentation parentObj)
        {
            Name = name;
            Obj = obj;
            ParentObj = parentObj;
        }
    }
}
