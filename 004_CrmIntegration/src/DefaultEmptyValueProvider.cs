/*
 * Answers every lookup with an empty string and reports success, whatever path is asked for.
 */
using TcxLexicalParser;

namespace CrmIntegration
{
    internal class DefaultEmptyValueProvider : IValueProvider
    {
        public bool TryGetValue(string path, out object value)
        {
            value = "";
            return true;
        }
    }
}
