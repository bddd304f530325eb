/*
 * Creates HTTP clients that send a Basic Authorization header built from the template's single
 * authentication value. That value is evaluated as an expression through the context's evaluator.
 * Each call yields a new client from the factory with this header and a JSON Accept header set.
 */
namespace CrmIntegration
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using LoggerNet;

    /// <summary>
    /// HTTP client provider to support HTTP requests with basic authentication.
    /// </summary>
    internal class BasicAuthHttpClientProvider : IHttpClientProvider
    {
        private readonly ProtocolAuthentication _authentication;
        private readonly IHttpClientFactory _httpClientFactory;

        public ProcessingContext Context { get; set; }

        public BasicAuthHttpClientProvider(ProcessingContext context, ProtocolAuthentication authentication, IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
            Context = context;
            _authentication = authentication;
        }

        public Task<HttpClient> Create(CancellationToken token)
        {
            Log.Debug("CRM: Creating new HttpClient for Basic authentication");

            var client = _httpClientFactory.CreateClient();
            // Exactly one value is accepted; any other count, including zero, throws
            // ArgumentException.
            if (_authentication.Values.Length != 1)
            {
                throw new ArgumentException("Basic authentication uses only one value");
            }

            string combined = Context.ExpressionEvaluator.ParseExpression(_authentication.Values[0], false, null);
            // The evaluated text is Base64-encoded from its ASCII bytes, so 'user:pass' becomes
            // 'dXNlcjpwYXNz'.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(combined)));
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            return Task.FromResult(client);
        }
    }
}
