/*
 * Hands out plain HTTP clients from the factory without adding authentication or default headers;
 * Create does not use the Context property.
 */
namespace CrmIntegration
{
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    using LoggerNet;

    /// <summary>
    /// HTTP client provider to support HTTP requests with no authentication.
    /// </summary>
    internal class NoAuthHttpClientProvider : IHttpClientProvider
    {
        private readonly IHttpClientFactory _httpClientFactory;

        public ProcessingContext Context { get; set; }

        public NoAuthHttpClientProvider(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
        }

        public Task<HttpClient> Create(CancellationToken token)
        {
            Log.Debug("CRM: Creating new HttpClient with no authentication");
            // Each call returns a new client wrapped in an already completed task, and the
            // cancellation token is ignored.
            return Task.FromResult(_httpClientFactory.CreateClient());
        }
    }
}
