/*
 * Runs an authentication scenario and captures what its outputs produce as credentials for later
 * HTTP requests. After the inherited execution, the final-result hook evaluates each declared
 * output expression and stores it in one of five properties according to its output type. The
 * value-manager hook copies the scenario's variables into the shared authentication variables of
 * the processing context. ScenarioAuthHttpClientProvider reads these properties once execution has
 * completed.
 */
namespace CrmIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;

    using LoggerNet;

    using TcxLexicalParser;

    /// <summary>
    /// Processor of scenario used to get bearer through scenario authentication.
    /// </summary>
    internal class AuthScenarioProcessor : ScenarioProcessorBase
    {
        public AuthScenarioProcessor(ProcessingContext context, IHttpClientProvider httpClientProvider, ISQLClientFactory sqlClientFactory, INoSQLClientFactory noSqlClientFactory)
            : base(context, httpClientProvider, sqlClientFactory, noSqlClientFactory, context.ValueManager)
        {
        }

        public string Bearer { get; private set; }

        /// <summary>
        /// Lifetime in seconds as produced by the scenario; it stays 0 when no such output exists,
        /// and the provider then treats the token as valid for one hour.
        /// </summary>
        public int BearerExpiration { get; private set; }

        public string HeaderName { get; private set; }

        public string HeaderValue { get; private set; }

        public string RefreshToken { get; private set; }

        protected override void ProcessFinalResult(ProtocolScenario scenario, IValueManager valueManager)
        {
            if (scenario?.Outputs?.Items != null)
            {
                foreach (ScenarioOutput outputItem in scenario.Outputs.Items)
                {
                    string value = _context.ExpressionEvaluator.ParseExpression(outputItem.Value, false, valueManager);
                    // Output types are matched by enum name, and items whose type name does not
                    // parse are skipped, even though their value expression has already been
                    // evaluated.
                    if (Enum.TryParse(outputItem.OutputType, out OutputType output))
                    {
                        switch (output)
                        {
                            case OutputType.Bearer:
                                Bearer = value;
                                break;
                            case OutputType.BearerExpiration:
                                // int.Parse throws FormatException when the evaluated text is not
                                // an integer: '3600' gives 3600, but '3600s' fails.
                                BearerExpiration = int.Parse(value);
                                break;
                            case OutputType.HeaderName:
                                HeaderName = value;
                                break;
                            case OutputType.HeaderValue:
                                HeaderValue = value;
                                break;
                            case OutputType.RefreshToken:
                                RefreshToken = value;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        protected override IValueManager ProcessValueManager(IValueManager valueManager, VariablesProvider valueProvider)
        {
            // Copies the scenario's variables into the context-wide authentication provider and
            // returns the value manager unchanged.
            _context.AuthVariablesProvider.AddRange(valueProvider);
            return valueManager;
        }
    }
}
