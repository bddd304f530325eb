using System;

namespace GenericUtilsNet
{
    /// <summary>
    /// Flags combine bitwise. For example, ExecuteOnCallingThread | RetryOnFailure is 0x3, and None
    /// keeps both defaults.
    /// </summary>
    [Flags]
    public enum AsyncLazyFlags
    {
        None = 0,
        /// <summary>
        /// Flag to control whether the lazy's value fetching logic should be executed on the calling thread or not (default)
        /// </summary>
        ExecuteOnCallingThread = 0x1,
        /// <summary>
        /// Flag to control whether the lazy's value fetching logic should be retried in the event of a previous failure or not (default)
        /// </summary>
        RetryOnFailure = 0x2
    }
}
