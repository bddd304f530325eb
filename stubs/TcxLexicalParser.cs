// Stand-in for the outside parser library's value contracts (namespace TcxLexicalParser), which is
// not available here: the value provider, value manager and custom script interfaces that
// CrmIntegration implements and calls, and a ValueManager that asks its providers in order. The
// expression syntax itself is CrmIntegration's own EscapedExpressionEvaluator.
using System.Collections.Generic;
using System.Linq;

namespace TcxLexicalParser
{
    public interface IValueProvider
    {
        bool TryGetValue(string path, out object value);
    }

    public interface IValueManager
    {
        IValueManager With(IValueProvider provider);
        object GetByPath(string path);
    }

    public interface ICustomScript
    {
        bool HasMethod(string methodName);
        object Execute(string methodName, IEnumerable<object> argValues);
    }

    /// <summary>
    /// Asks its providers in order; the first that answers gives the value, and a path that no
    /// provider answers gives null.
    /// </summary>
    public class ValueManager : IValueManager
    {
        private readonly IValueProvider[] _providers;

        public ValueManager(params IValueProvider[] providers)
        {
            _providers = providers;
        }

        /// <summary>
        /// A new manager that asks the provider first, then this one's; this one is unchanged.
        /// </summary>
        public IValueManager With(IValueProvider provider)
        {
            return new ValueManager(new[] { provider }.Concat(_providers).ToArray());
        }

        public object GetByPath(string path)
        {
            foreach (var provider in _providers)
            {
                if (provider.TryGetValue(path, out var value))
                    return value;
            }
            return null;
        }
    }
}
