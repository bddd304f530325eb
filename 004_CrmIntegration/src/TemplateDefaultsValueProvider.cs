/*
 * Two IValueProvider implementations that supply default values by path. One answers for any path
 * under a prefix, and the other returns template parameter defaults by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TcxLexicalParser;

namespace CrmIntegration
{
    internal class PrefixDefaultsValueProvider: IValueProvider
    {
        private readonly string _prefix;
        public PrefixDefaultsValueProvider(string prefix)
        {
            _prefix = prefix;
        }

        /// <summary>
        /// Matches case-sensitively, and the value is the empty string whether or not the path
        /// matches.
        /// </summary>
        public bool TryGetValue(string path, out object value)
        {
            value = string.Empty;
            return path.StartsWith(_prefix, StringComparison.Ordinal);
        }
    }

    internal class TemplateDefaultsValueProvider: IValueProvider
    {
        private readonly Dictionary<string, object> _defaultParameterValues;

        public TemplateDefaultsValueProvider(ProtocolParameter[] parameters)
        {
            // Names differing only in case collapse to the first parameter's default. Lookups also
            // ignore case, and a miss leaves the value null.
            _defaultParameterValues =
                parameters
                    .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
                    .ToDictionary(x => x.Key, x => (object)x.First().Default, StringComparer.OrdinalIgnoreCase);
        }
        
        public bool TryGetValue(string path, out object value)
        {
            return _defaultParameterValues.TryGetValue(path, out value);
        }
    }
}
