/*
 * Holds named variables in a concurrent dictionary and answers value lookups by exact key.
 * GetParametersString renders them as sorted name=value pairs, and AddRange copies another
 * provider's variables over this one's.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using TcxLexicalParser;

namespace CrmIntegration
{
    internal class VariablesProvider : IValueProvider
    {
        private readonly ConcurrentDictionary<string, object> _dictionary;

        public VariablesProvider()
        {
            _dictionary = new ConcurrentDictionary<string, object>();
        }

        internal IEnumerable<KeyValuePair<string, object>> Variables => _dictionary.AsEnumerable();

        public bool TryGetValue(string path, out object value)
        {
            return _dictionary.TryGetValue(path, out value);
        }
        public void AddVariable(string name, object value)
        {
            // Adding an existing name replaces its value.
            _dictionary[name] = value;
        }

        /// <summary>
        /// For example, b = 2 and a = 1 render as "a=1;b=2;", sorted by the default string
        /// comparer. A null value renders as nothing after the "=".
        /// </summary>
        public string GetParametersString()
        {
            var builder = new StringBuilder();
            
            foreach (var key in _dictionary.Keys.OrderBy(s => s))
            {
                builder.Append(key);
                builder.Append("=");
                builder.Append(_dictionary[key]);
                builder.Append(";");
            }
            return builder.ToString();
        }

        /// <summary>
        /// On a shared key, the other provider's value wins.
        /// </summary>
        public void AddRange(VariablesProvider variablesProvider)
        {
            foreach (var item in variablesProvider._dictionary)
            {
                _dictionary[item.Key] = item.Value;
            }
        }
    }
}
