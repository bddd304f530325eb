/*
 * Supplies call details to expression evaluation: the number, a call direction, an interaction
 * type, and the current search result count. The constructor turns the interaction type into fixed
 * strings once, and TryGetValue matches paths by exact, case-sensitive comparison.
 */
using System.Collections.Generic;
using TcxLexicalParser;

namespace CrmIntegration
{
    internal class NumberValueProvider : IValueProvider
    {
        internal const string NumberPropertyName = "Number";
        internal const string CallDirectionPropertyName = "CallDirection";
        internal const string InteractionTypePropertyName = "InteractionType";
        internal const string FoundRecordCountPropertyName = "FoundRecordCount";
        
        private readonly string _number;
        private readonly string _callDirection;
        private readonly string _interactionType;
        private readonly List<CrmSearchResult> _currentResult;

        /// <summary>
        /// Chat maps to "Chat" with direction "None", and InboundCall to "InboundCall" with
        /// "Inbound". Every other InteractionTypes value falls into the last branch and becomes
        /// "OutboundCall" with "Outbound".
        /// </summary>
        public NumberValueProvider(string number, InteractionTypes interactionType, List<CrmSearchResult> currentResult)
        {
            _number = number;
            if (interactionType == InteractionTypes.Chat)
            {
                _interactionType = "Chat";
                _callDirection = "None";
            }
            else
            {
                if (interactionType == InteractionTypes.InboundCall)
                {
                    _interactionType = "InboundCall";
                    _callDirection = "Inbound";
                }
                else
                {
                    _interactionType = "OutboundCall";
                    _callDirection = "Outbound";
                }
            }

            _currentResult = currentResult;
        }

        public bool TryGetValue(string path, out object value)
        {
            if (path == NumberPropertyName)
            {
                value = _number;
                return true;
            }
            if (path == CallDirectionPropertyName)
            {
                value = _callDirection;
                return true;
            }			
            if (path == InteractionTypePropertyName)
            {
                value = _interactionType;
                return true;
            }
            if (path == FoundRecordCountPropertyName)
            {
                // Counted at lookup time, so results added after construction are included.
                value = _currentResult.Count;
                return true;
            }
            // Unknown paths fail with a null value.
            value = null;
            return false;
        }
    }
}
