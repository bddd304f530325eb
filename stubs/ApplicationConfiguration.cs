// Stand-in for the phone system's service framework: the application configuration that hands a
// service the connected phone system, and the helpers that the product imports with it.
using System;
using System.Collections.Generic;
using TCX.Configuration;

namespace ExtensionUtils
{
    public class ApplicationConfiguration
    {
        public static ApplicationConfiguration Instance { get; } = new ApplicationConfiguration();

        /// <summary>
        /// Null until the host has connected to the phone system.
        /// </summary>
        public PhoneSystem PhoneSystemRoot { get; set; }
    }

    public static class EnumerableExtensions
    {
        /// <summary>
        /// Returns the first item that matches, or null, and disposes every other item.
        /// </summary>
        public static T ExtractFirstOrDefault<T>(this IEnumerable<T> items, Func<T, bool> predicate) where T : class, IDisposable
        {
            T found = null;
            foreach (var item in items)
            {
                if (found == null && predicate(item))
                    found = item;
                else
                    item.Dispose();
            }
            return found;
        }
    }
}

namespace ExtensionBase
{
    /// <summary>
    /// The product imports this namespace and uses none of its members; this keeps it in place.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
