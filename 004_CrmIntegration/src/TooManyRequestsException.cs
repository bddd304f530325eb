/*
 * Exception that carries a Retry-After condition header value, which may be null, for whatever
 * catches it to inspect.
 */
namespace CrmIntegration
{
    using System;
    using System.Net.Http.Headers;

    internal class TooManyRequestsException : Exception
    {
        public TooManyRequestsException(RetryConditionHeaderValue retryAfterHeader)
        {
            RetryAfterHeader = retryAfterHeader;
        }

        public RetryConditionHeaderValue RetryAfterHeader { get; }
    }
}
