/*
 * Picks the HTTP client provider that matches the authentication type in the context's template,
 * building it through injected factory delegates. The basic and scenario providers receive the
 * context and the template's authentication settings. The no-authentication provider is built
 * without either of them.
 */
namespace CrmIntegration
{
    using System;

    internal class HttpClientProviderFactory
    {
        private readonly ProcessingContext _context;
        private readonly Func<NoAuthHttpClientProvider> _noAuthFactory;
        private readonly Func<ProcessingContext, ProtocolAuthentication, BasicAuthHttpClientProvider> _basicAuthFactory;
        private readonly Func<ProcessingContext, ProtocolAuthentication, ScenarioAuthHttpClientProvider> _scenarioAuthFactory;

        public HttpClientProviderFactory(ProcessingContext context,
            Func<NoAuthHttpClientProvider> noAuthFactory,
            Func<ProcessingContext, ProtocolAuthentication, BasicAuthHttpClientProvider> basicAuthFactory,
            Func<ProcessingContext, ProtocolAuthentication, ScenarioAuthHttpClientProvider> scenarioAuthFactory)
        {
            _noAuthFactory = noAuthFactory;
            _basicAuthFactory = basicAuthFactory;
            _scenarioAuthFactory = scenarioAuthFactory;
            _context = context;
        }

        internal IHttpClientProvider GetProvider()
        {
            // The type is read again on every call, so a changed template yields a different
            // provider on the next call; an unknown value throws ArgumentException naming that
            // type.
            switch (_context.Template.Authentication.Type)
            {
                case AuthenticationType.No:
                    return _noAuthFactory.Invoke();
                case AuthenticationType.Basic:
                    return _basicAuthFactory.Invoke(_context, _context.Template.Authentication);
                case AuthenticationType.Scenario:
                    return _scenarioAuthFactory.Invoke(_context, _context.Template.Authentication);
                default:
                    throw new ArgumentException($"Unknown auth type: {_context.Template.Authentication.Type}");
            }
        }
    }
}
