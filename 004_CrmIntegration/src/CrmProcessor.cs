/*
 * Runs the scenarios of a CRM template to look up contacts by phone number or email, create
 * contacts, report ended calls and chats, and answer lookups by number, ID or query. Each public
 * operation layers its own variables over the shared context's value manager. It hands that
 * manager, with the HTTP, SQL and NoSQL client sources, to a scenario processor and reads the
 * processor's result. The number lookup keeps only results that match the input and carry a name,
 * and falls back to a creation scenario when none survive. Most public methods catch every
 * exception, log it, pass it to the optional debugger and return an empty or false result;
 * ExecuteScenarioByName and ExecuteScenarioWithRetries let exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using CrmIntegration.Scenario;
using CrmIntegration.SharedCode;
using CrmIntegration.SharedCode.Database;
using LoggerNet;
using TcxLexicalParser;

namespace CrmIntegration
{
    /// <summary>
    /// Each instance owns one processing context; copies made with CreateKeepingAuth get a new
    /// context but share the HTTP client provider and both database client factories with the
    /// instance they came from.
    /// </summary>
    internal class CrmProcessor : ICrmProcessor
    {
        /// <summary>
        /// Carries the template, options, value manager, expression evaluator and optional debugger
        /// that every method reads; being readonly, it is never replaced after construction.
        /// </summary>
        private readonly ProcessingContext _context;
        /// <summary>
        /// Shared with every copy made by CreateKeepingAuth, so its Context property refers to
        /// whichever processor was created last.
        /// </summary>
        private readonly IHttpClientProvider _httpClientProvider;
        private readonly ISQLClientFactory _sqlClientFactory;
        private readonly INoSQLClientFactory _noSqlClientFactory;
        /// <summary>
        /// Called anew on each ExecuteScenarioByName request that asks for no authentication, so
        /// that path gets a fresh provider instead of the shared one.
        /// </summary>
        private readonly Func<NoAuthHttpClientProvider> _noAuthFactory;

        public CrmProcessor(
            CrmIntegrationTemplate template,
            IOptionsStorage optionsStorage,
            Func<NoAuthHttpClientProvider> noAuthFactory,
            Func<ProcessingContext, HttpClientProviderFactory> clientProviderFactory,
            ISQLClientFactory sqlClientFactory,
            INoSQLClientFactory noSqlClientFactory)
        {
            _noAuthFactory = noAuthFactory;
            // The context must exist before the next line because the provider factory is built
            // from it.
            _context = new ProcessingContext(template, optionsStorage);
            _httpClientProvider = clientProviderFactory(_context).GetProvider();
            _sqlClientFactory = sqlClientFactory;
            _noSqlClientFactory = noSqlClientFactory;
        }

        /// <summary>
        /// Builds a processor for another template and options while keeping the authentication
        /// state held by the context of other.
        /// </summary>
        private CrmProcessor(CrmProcessor other, CrmIntegrationTemplate template, IOptionsStorage optionsStorage)
        {
            _noAuthFactory = other._noAuthFactory;
            _context = other._context.CreateKeepingAuth(template, optionsStorage);
            _httpClientProvider = other._httpClientProvider;
            // Repoints the shared provider at the new context; the original processor keeps this
            // same provider object, which from now on refers to the new context.
            _httpClientProvider.Context = _context;
            _sqlClientFactory = other._sqlClientFactory;
            _noSqlClientFactory = other._noSqlClientFactory;
        }

        internal ProcessingContext Context => _context;

        internal IHttpClientProvider HttpClientProvider => _httpClientProvider;

        /// <summary>
        /// The debugger lives on the context; every result and exception report below reads
        /// _context.Debugger with a null check, so no debugger need be attached.
        /// </summary>
        public void AttachDebugger(ICrmProcessorDebugger debugger)
        {
            _context.AttachDebugger(debugger);
        }

        /// <summary>
        /// Returns a processor for another template that reuses this one's authentication state and
        /// clients; the constructor it calls also changes the Context of the provider both
        /// processors share.
        /// </summary>
        public ICrmProcessor CreateKeepingAuth(CrmIntegrationTemplate template, IOptionsStorage optionsStorage)
        {
            return new CrmProcessor(this, template, optionsStorage);
        }

        /// <summary>
        /// Looks up a phone number through every scenario with an empty ID and returns the matching
        /// results; with no match it runs the contact creation scenario, unless the interaction is
        /// a chat.
        /// </summary>
        public async Task<List<CrmSearchResult>> GetContactInfo(string contactNumber, InteractionTypes interactionType, CancellationToken token = default)
        {
            try
            {
                var result = new List<CrmSearchResult>();
                // Numbers with characters the matcher rejects are not looked up; an empty list is
                // returned and also sent to the debugger.
                if (!PhoneMatcher.TelephoneContainsValidChars(contactNumber))
                {
                    Log.Debug($"CRM: Number includes invalid characters: '{contactNumber}'. Lookup will not be performed.");
                    _context.Debugger?.ResultObtained(result);
                    return result;
                }

                // A number equal to the extension number of the WebRTC endpoint is skipped the
                // same way.
                if (WebRTCEndpointExtension.Instance.ExtensionNumber == contactNumber)
                {
                    Log.Debug($"CRM: Lookup will not be performed for WebRTC Endpoint Extension Number: '{contactNumber}'.");
                    _context.Debugger?.ResultObtained(result);
                    return result;
                }

                // Built from the raw number before normalization, so the creation scenario sees
                // the number as received while lookups see the normalized form; both providers
                // hold the same result list that GetContactInfoFromCrm later fills.
                var fullContactNumberCustomManager = _context.ValueManager.With(new NumberValueProvider(contactNumber, interactionType, result));
                // The filter lambdas below capture this variable, so they see the normalized
                // number; the catch block logs whichever form it held when the exception came.
                // With no number options in the template a default NumberOptions is used.
                contactNumber = PhoneMatcher.NormalizePhoneNumber(contactNumber, _context.Template.NumberOptions ?? new NumberOptions(), _context.ExpressionEvaluator);
                var customManager = _context.ValueManager.With(new NumberValueProvider(contactNumber, interactionType, result));
                // Only scenarios with a null or empty ID count as number lookups; the others are
                // reached by their ID.
                var scenariosToProcess = _context.Template.Scenarios.Where(s => string.IsNullOrEmpty(s.Id));
                // A result is kept only if one of its numbers matches the normalized number and it
                // has a name; the same test filters what the creation scenario returns. A chat
                // gets an empty list instead of a new contact.
                return await GetContactInfoFromCrm(result, scenariosToProcess, customManager,
                    r => ResultContainsPhone(r, contactNumber) && ResultContainsName(r),
                    () =>
                        interactionType == InteractionTypes.Chat
                            ? Task.FromResult(new List<CrmSearchResult>())
                            : CreateContactRecord(fullContactNumberCustomManager, CrmProcessorConsts.CreateContactScenarioId,
                                r => ResultContainsPhone(r, contactNumber) && ResultContainsName(r), token), token);
            }
            catch (Exception x)
            {
                Log.Error($"CRM: Exception executing contact lookup for number '{contactNumber}': {x}");
                _context.Debugger?.ExceptionObtained(x);
                return new List<CrmSearchResult>();
            }
        }

        /// <summary>
        /// Runs every scenario whose ID begins with the email lookup prefix; there is no creation
        /// fallback, so no match gives an empty list.
        /// </summary>
        public async Task<List<CrmSearchResult>> GetContactInfoByEmail(string email, CancellationToken token)
        {
            // Lowercased once so the value provider, the filter and the log all use the same form;
            // a null email stays null.
            string emailLowercase = email?.ToLower();
            try
            {
                var result = new List<CrmSearchResult>();
                var customManager = _context.ValueManager.With(new EmailValueProvider(emailLowercase, result));
                var scenariosToProcess = _context.Template.Scenarios.Where(s => !string.IsNullOrEmpty(s.Id) && s.Id.StartsWith(CrmProcessorConsts.LookupByEmailScenarioIdPrefix));
                return await GetContactInfoFromCrm(result, scenariosToProcess, customManager,
                    r => ResultContainsEmail(r, emailLowercase) && ResultContainsName(r),
                    () => Task.FromResult(new List<CrmSearchResult>()), token);
            }
            catch (Exception x)
            {
                Log.Error($"CRM: Exception executing contact lookup for email '{emailLowercase}': {x}");
                _context.Debugger?.ExceptionObtained(x);
                return new List<CrmSearchResult>();
            }
        }

        /// <summary>
        /// Creates a contact from values the client supplies, through the client creation scenario,
        /// and returns the created records that pass the filter.
        /// </summary>
        public async Task<List<CrmSearchResult>> CreateContactFromClient(string firstName, string lastName, string contactNumber, string email, CancellationToken token)
        {
            string emailLowercase = email?.ToLower();
            try
            {
                var variables = new VariablesProvider();
                variables.AddVariable("FirstName", firstName);
                variables.AddVariable("LastName", lastName);
                variables.AddVariable("Number", contactNumber);
                variables.AddVariable("Email", emailLowercase);
                var customManager = _context.ValueManager.With(variables);
                return await CreateContactRecord(customManager, CrmProcessorConsts.CreateContactFromClientScenarioId, r =>
                    (string.IsNullOrEmpty(contactNumber) || ResultContainsPhone(r, contactNumber))
                    && (string.IsNullOrEmpty(emailLowercase) || ResultContainsEmail(r, emailLowercase))
                    && ResultContainsName(r), token);
            }
            catch (Exception x)
            {
                Log.Error($"CRM: Exception executing contact creation for firstName='{firstName}', lastName='{lastName}', number='{contactNumber}', email='{emailLowercase}': {x}");
                _context.Debugger?.ExceptionObtained(x);
                return new List<CrmSearchResult>();
            }
        }

        /// <summary>
        /// Runs the scenario with the given ID and returns its filtered results. With no such
        /// scenario it logs a warning; with duplicate IDs it uses the first; exceptions are logged
        /// by message only. Failures and a missing scenario both return an empty list, so callers
        /// get no exception from here.
        /// </summary>
        private async Task<List<CrmSearchResult>> CreateContactRecord(IValueManager customManager, string scenarioId, Func<CrmSearchResult, bool> filterResultsFunctor, CancellationToken token)
        {
            try
            {
                var scenarioProcessor = new SearchNumberScenarioProcessor(_context, _httpClientProvider, _sqlClientFactory, _noSqlClientFactory, customManager);
                var scenario = _context.Template.Scenarios.FirstOrDefault(s => s.Id == scenarioId);
                if (scenario != null)
                {
                    await scenarioProcessor.Execute(scenario, token);
                    // The debugger receives only the filtered list, not the raw scenario output.
                    var result = scenarioProcessor.Result.Where(r => filterResultsFunctor(r)).ToList();
                    _context.Debugger?.ResultObtained(result);
                    return result;
                }

                Log.Warn($"CRM: Contact creation scenario with ID='{scenarioId}' couldn't be found, contact will not be created.");
            }
            catch (Exception x)
            {
                Log.Error("CRM: Exception during contact creation: " + x.Message);
                _context.Debugger?.ExceptionObtained(x);
            }

            return new List<CrmSearchResult>();
        }

        /// <summary>
        /// Runs the scenarios in entity order, collecting filtered results into result; if none
        /// survive, the result of the fallback functor is returned instead.
        /// </summary>
        private async Task<List<CrmSearchResult>> GetContactInfoFromCrm(List<CrmSearchResult> result,
            IEnumerable<ProtocolScenario> scenariosToProcess, IValueManager customManager,
            Func<CrmSearchResult, bool> filterResultsFunctor, Func<Task<List<CrmSearchResult>>> createContactRecordFunctor, CancellationToken token)
        {
            var scenarioProcessor = new SearchNumberScenarioProcessor(_context, _httpClientProvider, _sqlClientFactory, _noSqlClientFactory, customManager);
            // OrderBy is stable, so scenarios with equal keys keep their template order; the key
            // lambda runs when the foreach first enumerates the list.
            var scenarioList = scenariosToProcess.OrderBy(scenario =>
            {
                try
                {
                    Log.Trace($"CRM: Obtaining scenario entity order for entity '{scenario.EntityId}'");
                    if (!string.IsNullOrEmpty(scenario.EntityId) && !string.IsNullOrEmpty(scenario.EntityOrder))
                    {
                        // EntityOrder is evaluated as an expression with the caller's values and
                        // split on '/', and the key is the position of the scenario's EntityId.
                        // For example, if it yields Accounts/Contacts, an Accounts scenario gets 0
                        // and a Contacts scenario gets 1.
                        string[] entityOrderArray = _context.ExpressionEvaluator.ParseExpression(scenario.EntityOrder, false, customManager).Split('/');
                        for (int i = 0; i < entityOrderArray.Length; i++)
                        {
                            if (entityOrderArray[i] == scenario.EntityId)
                            {
                                Log.Trace($"CRM: Obtained scenario entity order '{i}' for entity '{scenario.EntityId}'");
                                return i;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error($"CRM: Exception obtaining scenario entity order: {ex}");
                }

                // A missing order, an EntityId not in the list, or a parse error all give 0, which
                // ties with the first listed entity.
                Log.Trace("CRM: Ordering configuration not found, using scenario entity order 0 for entity '" + scenario.EntityId + "'");
                return 0;
            });
            foreach (ProtocolScenario scenario in scenarioList)
            {
                // One processor serves every scenario; clearing first keeps the previous
                // scenario's results from being added to result again.
                scenarioProcessor.Result.Clear();
                await scenarioProcessor.Execute(scenario, token);
                // All scenarios run even after a match, so the returned list can hold results from
                // several entities.
                result.AddRange(scenarioProcessor.Result.Where(r => filterResultsFunctor(r)));
            }

            if (result.Count > 0)
            {
                _context.Debugger?.ResultObtained(result);
                return result;
            }

            // Reached only when no scenario yielded a result that passed the filter.
            return await createContactRecordFunctor();
        }

        private static bool ResultContainsName(CrmSearchResult result)
        {
            if (!result.HasName())
            {
                Log.Debug("CRM: Result returned does not include a name field (FirstName/LastName/CompanyName). Result will not be included.");
                return false;
            }

            return true;
        }

        private bool ResultContainsPhone(CrmSearchResult result, string contactNumber)
        {
            // The compare length comes from the PBX options and is passed with a non-exact match;
            // a result passes if any one of its phone numbers matches, and a result with no
            // numbers fails.
            int maxLength = _context.OptionsStorage.PbxOptions.MaxCompareLength;
            return result.GetAllPhoneNumbers().Any((string n) => PhoneMatcher.TelephoneMatches(contactNumber, n, exactMatch: false, maxLength));
        }

        private bool ResultContainsEmail(CrmSearchResult result, string email)
        {
            // Case is ignored, and two null values compare equal, so a null search email matches
            // results that have no email.
            return string.Compare(result.Email, email, ignoreCase: true) == 0;
        }

        /// <summary>
        /// Runs exactly one scenario by ID with the parameters as variables and returns the
        /// processor's string result. Single throws if no scenario or more than one has that ID,
        /// and nothing here catches exceptions.
        /// </summary>
        public async Task<string> ExecuteScenarioByName(string scenarioName, IEnumerable<KeyValuePair<string, object>> parameters, bool useNoAuthProvider, CancellationToken token)
        {
            VariablesProvider variables = new VariablesProvider();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                variables.AddVariable(parameter.Key, parameter.Value);
            }

            IValueManager combinedValueManager = _context.ValueManager.With(variables);
            // With useNoAuthProvider a new provider comes from the factory for this call alone;
            // otherwise the shared authenticated provider is used.
            ResultVariableScenarioProcessor scenarioProcessor = new ResultVariableScenarioProcessor(_context, useNoAuthProvider ? _noAuthFactory() : _httpClientProvider, _sqlClientFactory, _noSqlClientFactory, combinedValueManager);
            await scenarioProcessor.Execute(_context.Template.Scenarios.Single((ProtocolScenario s) => s.Id == scenarioName), token);
            return scenarioProcessor.Result;
        }

        /// <summary>
        /// Reruns the scenario for as long as it fails with a 429 response, waiting as Retry-After
        /// says, and returns true once a run completes. Any other exception, or cancellation of
        /// token during a wait, leaves the loop and reaches the caller.
        /// </summary>
        public async Task<bool> ExecuteScenarioWithRetries(string scenarioId, Dictionary<string, object> parameters, CancellationToken token)
        {
            while (true)
            {
                try
                {
                    await ExecuteScenarioByName(scenarioId, parameters, false, token);
                    return true;
                }
                catch (TooManyRequestsException ex)
                {
                    // Without a Retry-After header there is no wait to use, so the 429 is wrapped
                    // and thrown.
                    RetryConditionHeaderValue retryAfter = ex.RetryAfterHeader ?? throw new Exception("429 TooManyRequests response received, but Retry-After header is not present.", ex);
                    // The delta form gives the wait directly; for example, Retry-After: 5 waits
                    // 5000 ms.
                    if (retryAfter.Delta.HasValue)
                    {
                        Log.Warn($"CRM: 429 TooManyRequests response received, waiting {retryAfter.Delta.Value.TotalMilliseconds} milliseconds and retrying");
                        await Task.Delay(retryAfter.Delta.Value, token);
                        continue;
                    }

                    if (retryAfter.Date.HasValue)
                    {
                        // The date form is turned into a wait relative to the current UTC time.
                        // For example, a date 30 s ahead gives a wait of about 30000 ms.
                        // A date already past gives no wait.
                        TimeSpan delay = retryAfter.Date.Value.Subtract(DateTimeOffset.UtcNow);
                        if (delay < TimeSpan.Zero)
                            delay = TimeSpan.Zero;
                        Log.Warn($"CRM: 429 TooManyRequests response received, waiting {delay.TotalMilliseconds} milliseconds and retrying");
                        await Task.Delay(delay, token);
                        continue;
                    }

                    // A header with neither form set also ends the retries.
                    throw new Exception("CRM: 429 TooManyRequests response received, but Retry-After header is invalid.", ex);
                }
            }
        }

        /// <summary>
        /// Reports an ended call through the call report scenario and returns false on any
        /// exception, including cancellation during a retry wait.
        /// </summary>
        public async Task<bool> ReportCall(CallEndedEvent callEndedEvent, CancellationToken token)
        {
            try
            {
                // Inbound and missed calls count as inbound; every other call type is reported as
                // outbound.
                bool isInCall = callEndedEvent.CallType == CallType.Inbound || callEndedEvent.CallType == CallType.Missed;
                string contactEntityId = "";
                string contactEntityType = "";
                // The raw contact data must have exactly two parts: 123|Contact gives ID 123 and
                // type Contact, while 123 or a|b|c leaves both empty.
                string[] contactData = callEndedEvent.ContactRawData?.Split('|');
                if (contactData != null && contactData.Length == 2)
                {
                    contactEntityId = contactData[0];
                    contactEntityType = contactData[1];
                }

                TimeSpan duration = callEndedEvent.EndTime - callEndedEvent.StartTime;
                // The scenario reads these as variables by key, with times given as UTC, local and
                // Unix milliseconds. Duration shows h:mm:ss from one hour up and mm:ss below that,
                // so 1 h 5 min 3 s gives 1:05:03 and 4 min 7 s gives 04:07.
                Dictionary<string, object> scenarioVariables = new Dictionary<string, object>
                {
                    ["CallType"] = callEndedEvent.CallType.ToString(),
                    ["Number"] = callEndedEvent.PhoneNumber,
                    ["CallDirection"] = (isInCall ? "Inbound" : "Outbound"),
                    ["Name"] = (callEndedEvent.ContactName ?? ""),
                    ["EntityId"] = (contactEntityId ?? ""),
                    ["EntityType"] = (contactEntityType ?? ""),
                    ["DateTime"] = $"{callEndedEvent.StartTime.ToLocalTime():d} {callEndedEvent.StartTime.ToLocalTime():t}",
                    ["CallStartTimeUTC"] = callEndedEvent.StartTime,
                    ["CallStartTimeLocal"] = callEndedEvent.StartTime.ToLocalTime(),
                    ["CallEndTimeUTC"] = callEndedEvent.EndTime,
                    ["CallEndTimeLocal"] = callEndedEvent.EndTime.ToLocalTime(),
                    ["CallStartTimeUTCMillis"] = new DateTimeOffset(callEndedEvent.StartTime).ToUnixTimeMilliseconds(),
                    ["CallStartTimeLocalMillis"] = new DateTimeOffset(callEndedEvent.StartTime.ToLocalTime()).ToUnixTimeMilliseconds(),
                    ["CallEndTimeUTCMillis"] = new DateTimeOffset(callEndedEvent.EndTime).ToUnixTimeMilliseconds(),
                    ["CallEndTimeLocalMillis"] = new DateTimeOffset(callEndedEvent.EndTime.ToLocalTime()).ToUnixTimeMilliseconds(),
                    ["Agent"] = callEndedEvent.AgentExtension,
                    ["AgentFirstName"] = (callEndedEvent.AgentFirstName ?? ""),
                    ["AgentLastName"] = (callEndedEvent.AgentLastName ?? ""),
                    ["AgentEmail"] = (callEndedEvent.AgentEmail?.ToLower() ?? ""),
                    ["QueueExtension"] = (callEndedEvent.QueueExtension ?? ""),
                    ["DurationTimespan"] = duration,
                    ["Duration"] = string.Format((duration.TotalHours >= 1.0) ? "{0:h\\:mm\\:ss}" : "{0:mm\\:ss}", duration)
                };
                // The established-time keys are added only when that time is set and is not
                // DateTime.MinValue; otherwise only the two millisecond keys exist, each set to
                // -1.
                if (callEndedEvent.EstablishedTime != null && callEndedEvent.EstablishedTime != DateTime.MinValue)
                {
                    scenarioVariables["CallEstablishedTimeUTC"] = callEndedEvent.EstablishedTime;
                    scenarioVariables["CallEstablishedTimeLocal"] = callEndedEvent.EstablishedTime?.ToLocalTime();
                    scenarioVariables["CallEstablishedTimeUTCMillis"] = new DateTimeOffset(callEndedEvent.EstablishedTime.Value).ToUnixTimeMilliseconds();
                    scenarioVariables["CallEstablishedTimeLocalMillis"] = new DateTimeOffset(callEndedEvent.EstablishedTime.Value.ToLocalTime()).ToUnixTimeMilliseconds();
                }
                else
                {
                    scenarioVariables["CallEstablishedTimeUTCMillis"] = -1;
                    scenarioVariables["CallEstablishedTimeLocalMillis"] = -1;
                }

                // Runs with the authenticated provider and waits out 429 responses before
                // retrying.
                return await ExecuteScenarioWithRetries(CrmProcessorConsts.ReportCallScenarioId, scenarioVariables, token);
            }
            catch (Exception x)
            {
                Log.Error($"CRM: Exception during call reporting: {x}");
                _context.Debugger?.ExceptionObtained(x);
                return false;
            }
        }

        /// <summary>
        /// Reports an ended chat the same way, with chat times, contact email and the transcript in
        /// place of the call fields.
        /// </summary>
        public async Task<bool> ReportChat(ChatEndedEvent chatEndedEvent, CancellationToken token)
        {
            try
            {
                string contactEntityId = "";
                string contactEntityType = "";
                // The raw contact data is split into entity ID and type exactly as in ReportCall.
                string[] contactData = chatEndedEvent.ContactRawData?.Split('|');
                if (contactData != null && contactData.Length == 2)
                {
                    contactEntityId = contactData[0];
                    contactEntityType = contactData[1];
                }

                TimeSpan duration = chatEndedEvent.ChatEndDateTime - chatEndedEvent.ChatStartDateTime;
                // Null text fields become empty strings and emails are lowercased. In the
                // transcript each double and single quote gets a backslash before it, so It's "ok"
                // becomes It\'s \"ok\".
                Dictionary<string, object> scenarioVariables = new Dictionary<string, object>
                {
                    ["Number"] = ((chatEndedEvent.PhoneNumber != null) ? chatEndedEvent.PhoneNumber : ""),
                    ["Email"] = ((chatEndedEvent.Email != null) ? chatEndedEvent.Email.ToLower() : ""),
                    ["Name"] = ((chatEndedEvent.ContactName != null) ? chatEndedEvent.ContactName : ""),
                    ["ChatMessages"] = chatEndedEvent.ChatMessages.Replace("\"", "\\\"").Replace("'", "\\'"),
                    ["QueueExtension"] = ((chatEndedEvent.QueueExtension != null) ? chatEndedEvent.QueueExtension : ""),
                    ["Agent"] = chatEndedEvent.AgentExtension,
                    ["AgentFirstName"] = ((chatEndedEvent.AgentFirstName != null) ? chatEndedEvent.AgentFirstName : ""),
                    ["AgentLastName"] = ((chatEndedEvent.AgentLastName != null) ? chatEndedEvent.AgentLastName : ""),
                    ["AgentEmail"] = ((chatEndedEvent.AgentEmail != null) ? chatEndedEvent.AgentEmail.ToLower() : ""),
                    ["EntityId"] = ((contactEntityId != null) ? contactEntityId : ""),
                    ["EntityType"] = ((contactEntityType != null) ? contactEntityType : ""),
                    ["DateTime"] = $"{chatEndedEvent.ChatStartDateTime.ToLocalTime():d} {chatEndedEvent.ChatStartDateTime.ToLocalTime():t}",
                    ["ChatStartTimeUTC"] = chatEndedEvent.ChatStartDateTime,
                    ["ChatStartTimeLocal"] = chatEndedEvent.ChatStartDateTime.ToLocalTime(),
                    ["ChatEndTimeUTC"] = chatEndedEvent.ChatEndDateTime,
                    ["ChatEndTimeLocal"] = chatEndedEvent.ChatEndDateTime.ToLocalTime(),
                    ["ChatStartTimeUTCMillis"] = new DateTimeOffset(chatEndedEvent.ChatStartDateTime).ToUnixTimeMilliseconds(),
                    ["ChatStartTimeLocalMillis"] = new DateTimeOffset(chatEndedEvent.ChatStartDateTime.ToLocalTime()).ToUnixTimeMilliseconds(),
                    ["ChatEndTimeUTCMillis"] = new DateTimeOffset(chatEndedEvent.ChatEndDateTime).ToUnixTimeMilliseconds(),
                    ["ChatEndTimeLocalMillis"] = new DateTimeOffset(chatEndedEvent.ChatEndDateTime.ToLocalTime()).ToUnixTimeMilliseconds(),
                    ["DurationTimespan"] = duration,
                    ["Duration"] = string.Format((duration.TotalHours >= 1.0) ? "{0:h\\:mm\\:ss}" : "{0:mm\\:ss}", duration)
                };
                // Uses the same retry loop as call reporting, so a 429 response delays the report
                // instead of failing it.
                return await ExecuteScenarioWithRetries(CrmProcessorConsts.ReportChatScenarioId, scenarioVariables, token);
            }
            catch (Exception x)
            {
                Log.Error($"CRM: Exception during chat reporting: {x}");
                _context.Debugger?.ExceptionObtained(x);
                return false;
            }
        }

        /// <summary>
        /// Runs the scenario named by the prefix, the entity type and the query type, and returns
        /// its full response as a string, or an empty string on any error.
        /// </summary>
        public async Task<string> LookupFromCallFlowDesigner(EntityTypes entityType, CFDQueryTypes cfdQueryType, string data, CancellationToken token)
        {
            try
            {
                VariablesProvider variables = new VariablesProvider();
                variables.AddVariable("EntityType", entityType.ToString());
                variables.AddVariable("QueryType", cfdQueryType.ToString());
                // The data goes into Number for LookupNumber, EntityID for LookupID and Query for
                // every other query type.
                string field = (cfdQueryType == CFDQueryTypes.LookupNumber) ? "Number" : ((cfdQueryType == CFDQueryTypes.LookupID) ? "EntityID" : "Query");
                variables.AddVariable(field, data);
                // For example, query type LookupID gives an ID of the prefix, the entity type
                // name, an underscore and LookupID; when no scenario or several have that ID,
                // Single throws and the catch returns an empty string.
                string scenarioName = CrmProcessorConsts.LookupFromCfdScenarioIdPrefix + entityType.ToString() + "_" + cfdQueryType.ToString();
                IValueManager combinedValueManager = _context.ValueManager.With(variables);
                FullResponseScenarioProcessor scenarioProcessor = new FullResponseScenarioProcessor(_context, _httpClientProvider, _sqlClientFactory, _noSqlClientFactory, combinedValueManager);
                await scenarioProcessor.Execute(_context.Template.Scenarios.Single((ProtocolScenario s) => s.Id == scenarioName), token);
                return scenarioProcessor.Result;
            }
            catch (Exception x)
            {
                Log.Error($"CRM: Exception during lookup from Call Flow Designer: {x}");
                _context.Debugger?.ExceptionObtained(x);
                return string.Empty;
            }
        }
    }
}
