/*
 * Supplies two values to expression evaluation: the email address under "Email" and the current
 * number of search results under "FoundRecordCount".
 */
using System.Collections.Generic;
using TcxLexicalParser;

namespace CrmIntegration
{
    internal class EmailValueProvider : IValueProvider
    {
        internal const string EmailPropertyName = "Email";
        internal const string FoundRecordCountPropertyName = "FoundRecordCount";
        
        private readonly string _email;
        private readonly List<CrmSearchResult> _currentResult;

        public EmailValueProvider(string email, List<CrmSearchResult> currentResult)
        {
            _email = email;
            _currentResult = currentResult;
        }

        public bool TryGetValue(string path, out object value)
        {
            if (path == EmailPropertyName)
            {
                value = _email;
                return true;
            }
            if (path == FoundRecordCountPropertyName)
            {
                // The count is read at lookup time, so it reflects the list's size at that moment,
                // not when the provider was built.
                value = _currentResult.Count;
                return true;
            }
            // Any other path fails with a null value, leaving other providers free to answer it.
            value = null;
            return false;
        }
    }
}
