/*
 * Selects parts of a parsed response tree that satisfy a list of rules. The first rule is walked
 * from the root by recursive descent, and each hit becomes a MatchingPath. Each further rule is
 * then walked again relative to each hit through MatchingPath.GetStack, and a hit is kept only if
 * every further rule matches at least once. Leaf values are tested by Match according to the rule
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TcxLexicalParser;

namespace CrmIntegration
{
    class ResponseMatcher
    {
        private readonly ProcessingContext _context;
        private readonly IValueManager _customManager;

        public ResponseMatcher(ProcessingContext context, IValueManager customManager)
        {
            this._context = context;
            this._customManager = customManager;
        }

        internal List<MatchingPath> FindMatching(ResponseRepresentation obj, MatchingRule[] rules)
        {
            if (!rules.Any())
                throw new ArgumentException("There are no rules to match.");

            var firstMatchings = FindMatching(obj, rules[0]);
            var restRules = rules.Skip(1).ToArray();

            return FindRestMatchings(firstMatchings, restRules, out _);
        }

        internal List<MatchingPath> FindMatching(MatchingPath matchingPath, MatchingRule[] rules)
        {
            if (!rules.Any())
                throw new ArgumentException("There are no rules to match.");

            var matchingPaths = new List<MatchingPath> { matchingPath };
            // With this path as the only candidate, running the first rule through
            // FindRestMatchings returns that rule's sub-matches relative to the path through the
            // out argument. The remaining rules then filter those sub-matches.
            FindRestMatchings(matchingPaths, new[] { rules[0] }, out var firstMatchings);
            var restRules = rules.Skip(1).ToArray();

            return FindRestMatchings(firstMatchings, restRules, out _);
        }

        /// <summary>
        /// Keeps each candidate for which every rule finds a match; the candidate itself is kept,
        /// not its sub-matches. The out argument holds the matches of the last rule evaluated, and
        /// stays null when there are no candidates or no rules.
        /// </summary>
        private List<MatchingPath> FindRestMatchings(List<MatchingPath> firstMatched, MatchingRule[] restRules, out List<MatchingPath> findMatchings)
        {
            findMatchings = null;

            List<MatchingPath> matching = new List<MatchingPath>();
            foreach (var obj in firstMatched)
            {
                bool add = true;
                foreach (var restRule in restRules)
                {
                    string[] restRulePathElements = MatchingPath.GetPathElements(restRule);
                    Stack<MatchingElement> stack = obj.GetStack(restRulePathElements);
                    findMatchings = FindMatching(stack, restRulePathElements, restRule);
                    if (!findMatchings.Any())
                    {
                        add = false;
                        break;
                    }
                }

                if (add)
                    matching.Add(obj);
            }

            return matching;
        }

        List<MatchingPath> FindMatching(ResponseRepresentation obj, MatchingRule rule)
        {
            Stack<MatchingElement> stack = new Stack<MatchingElement>();
            stack.Push(new MatchingElement(null, obj, null));
            string[] pathElements = MatchingPath.GetPathElements(rule);
            return FindMatching(stack, pathElements, rule);
        }

        List<MatchingPath> FindMatching(Stack<MatchingElement> stack, string[] pathElements, MatchingRule rule)
        {
            List<MatchingPath> matching = new List<MatchingPath>();
            // GetStack returns null when a path cannot be resolved from a match, and that counts
            // as no match.
            if (stack == null)
                return matching;

            var item = stack.Peek().Obj;
            List<ResponseRepresentation> childs = new List<ResponseRepresentation>();
            // An object with children is stepped through without consuming a path element, so each
            // child is tried at the same depth. Otherwise the object itself, possibly null, is the
            // only candidate.
            if (item != null && item.Childs != null && item.Childs.Any())
                childs.AddRange(item.Childs);
            else
                childs.Add(item);

            // Stack depth minus the root is the number of path elements already consumed. Example:
            // for the path a.b, the root gives 0 and looks up a, the pushed a gives 1 and looks up
            // b, and depth 3 gives 2, so the value is matched.
            int i = stack.Count - 1;
            foreach (var childObj in childs)
            {
                if (i == pathElements.Length)
                {
                    if (Match(childObj?.Value, rule))
                    {
                        // MatchingPath copies the stack, so later pops do not change the stored
                        // snapshot; several children of one element can each add a copy of the
                        // same stack.
                        matching.Add(new MatchingPath(stack));
                    }
                }
                else
                {
                    if (childObj?.Properties == null)
                        continue;

                    var pathElement = pathElements[i];

                    if (pathElement == "*")
                    {
                        foreach (var property in childObj.Properties)
                        {
                            // Push, recurse and pop share one stack across all branches, and the
                            // pop after each recursion restores the depth for the next property.
                            stack.Push(new MatchingElement(property.Key, property.Value, childObj));
                            var findMatching = FindMatching(stack, pathElements, rule);
                            matching.AddRange(findMatching);
                            stack.Pop();
                        }
                    }
                    else
                    {
                        if (childObj.Properties.TryGetValue(pathElement, out var pathObj))
                        {
                            stack.Push(new MatchingElement(pathElement, pathObj, childObj));
                            var findMatching = FindMatching(stack, pathElements, rule);
                            matching.AddRange(findMatching);
                            stack.Pop();
                        }
                    }
                }
            }

            return matching;
        }

        bool Match(object obj, MatchingRule rule)
        {
            switch (rule.MatchingType)
            {
                case MatchingType.Any:
                    return true;
                case MatchingType.Number:
                    // Number compares the PBX value named Number from the custom manager with the
                    // CRM value, up to the configured maximum compare length.
                    string pbxPhoneNumberString = _customManager.GetByPath("Number")?.ToString();
                    string crmPhoneNumberString = obj?.ToString();
                    return PhoneMatcher.TelephoneMatches(pbxPhoneNumberString, crmPhoneNumberString, false, _context.OptionsStorage.PbxOptions.MaxCompareLength);
                case MatchingType.Equals:
                    string crmValue = obj?.ToString();
                    // The expected value is evaluated again on each call, and the comparison is
                    // exact and case-sensitive; a null CRM value matches only a null result.
                    string ethalonString = _context.ExpressionEvaluator.ParseExpression(rule.Ethalon, true, _customManager);
                    return crmValue == ethalonString;
                default:
                    throw new ArgumentException(string.Format("Unknown matching rule type: {0}", rule.MatchingType));
            }
        }
    }
}
