/*
 * Creates HTTP clients that are authenticated by running a named scenario from the template and
 * caching its results until they expire. Create passes the expiry check and any scenario run
 * through a one-slot semaphore, so concurrent callers trigger at most one run. It then builds a
 * client that carries the cached bearer token, the custom header and a JSON Accept header. A
 * refresh token produced by the scenario is saved in the options storage under the template's
 * OAuth parameter.
 */
namespace CrmIntegration
{
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    using LoggerNet;

    /// <summary>
    /// HTTP client provider to support HTTP requests with scenario authentication.
    /// </summary>
    internal class ScenarioAuthHttpClientProvider : IHttpClientProvider
    {
        private readonly Func<NoAuthHttpClientProvider> _noAuthProviderFactory;
        private readonly ProtocolAuthentication _authentication;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly ISQLClientFactory _sqlClientFactory;
        private readonly INoSQLClientFactory _noSqlClientFactory;
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        private string _bearer;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first Create call always runs the scenario.
        /// </summary>
        private DateTime _bearerExpirationUtc;
        private string _headerName;
        private string _headerValue;

        public ProcessingContext Context { get; set; }

        public ScenarioAuthHttpClientProvider(ProcessingContext context, ProtocolAuthentication authentication, Func<NoAuthHttpClientProvider> noAuthProviderFactory, IHttpClientFactory httpClientFactory, ISQLClientFactory sqlClientFactory, INoSQLClientFactory noSqlClientFactory)
        {
            _httpClientFactory = httpClientFactory;
            _noAuthProviderFactory = noAuthProviderFactory;
            Context = context;
            _authentication = authentication;
            _sqlClientFactory = sqlClientFactory;
            _noSqlClientFactory = noSqlClientFactory;
        }

        private async Task PerformScenarioIfNeeded(CancellationToken token)
        {
            var context = Context;
            if (_bearerExpirationUtc <= DateTime.UtcNow)
            {
                string scenarioName = _authentication.Values.First();
                Log.Debug($"CRM: Executing scenario '{scenarioName}' for authentication.");

                if (_authentication.Values.Length != 1)
                {
                    throw new ArgumentException("Scenario authentication uses only one value");
                }

                // The scenario's own HTTP calls go through an unauthenticated provider rather than
                // this one, so authenticating does not recurse into this provider.
                var processor = new AuthScenarioProcessor(context, _noAuthProviderFactory.Invoke(), _sqlClientFactory, _noSqlClientFactory);
                // Single throws InvalidOperationException when no scenario, or more than one, has
                // the configured id.
                var scenario = context.Template.Scenarios.Single(s => s.Id == scenarioName);

                await processor.Execute(scenario, token);

                // A missing or zero lifetime defaults to one hour; otherwise the lifetime counts
                // in seconds from now, so 1800 sets the expiry 30 minutes ahead.
                if (processor.BearerExpiration == 0)
                {
                    _bearerExpirationUtc = DateTime.UtcNow.AddHours(1);
                }
                else
                {
                    _bearerExpirationUtc = DateTime.UtcNow.AddSeconds(processor.BearerExpiration);
                }

                // These assignments overwrite the previous values even when the new run produced
                // none, so a null bearer or header name leaves that header off later clients.
                _bearer = processor.Bearer;
                _headerName = processor.HeaderName;
                _headerValue = processor.HeaderValue;

                if (!string.IsNullOrEmpty(processor.RefreshToken))
                {
                    // First throws InvalidOperationException when the template has no OAuth
                    // parameter; when there are several, only the first one receives the token.
                    var parameter = context.Template.Parameters.First(p => p.Type == ParameterType.OAuth);
                    context.OptionsStorage.SetValue(parameter.Name, processor.RefreshToken);
                }
            }
        }

        public async Task<HttpClient> Create(CancellationToken token)
        {
            // The wait honours the token, and a cancellation throws before the try block is
            // entered, so Release is not called for a slot that was never taken.
            await semaphoreSlim.WaitAsync(token);
            try
            {
                await PerformScenarioIfNeeded(token);
            }
            finally
            {
                semaphoreSlim.Release();
            }

            Log.Debug("CRM: Creating new HttpClient for Scenario authentication.");

            var client = _httpClientFactory.CreateClient();
            if (!string.IsNullOrEmpty(_bearer))
            {
                Log.Debug("CRM:    Bearer set");
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _bearer);
            }

            if (!string.IsNullOrEmpty(_headerName))
            {
                Log.Debug($"CRM:    Header '{_headerName}' set");
                // Add validates the header name and value and throws on any it rejects.
                client.DefaultRequestHeaders.Add(_headerName, _headerValue);
            }

            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            return client;
        }
    }
}
