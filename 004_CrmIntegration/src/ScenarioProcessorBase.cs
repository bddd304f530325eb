/*
 * Runs one scenario of a template against a REST service, an SQL database or a NoSQL store, parses
 * the returned text into a ResponseRepresentation and matches it against the scenario's rule
 * groups. Execute starts with the value manager given to the constructor. Each match yields named
 * variables, which a subclass merges into a new value manager through ProcessValueManager. If the
 * scenario names a next scenario, the pipeline recurses into it with that manager, so a chain runs
 * once per distinct match at every level; otherwise the subclass's ProcessFinalResult consumes the
 * variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using LoggerNet;
using TcxLexicalParser;


namespace CrmIntegration
{
    /// <summary>
    /// Base for processors that differ only in how they merge variables into a value manager and
    /// what they do with the variables of the last scenario in a chain; subclasses supply those two
    /// steps.
    /// </summary>
    internal abstract class ScenarioProcessorBase
    {
        /// <summary>
        /// Shared with subclasses; it supplies the expression evaluator, the template of scenarios
        /// and the optional debugger hooks used throughout.
        /// </summary>
        protected readonly ProcessingContext _context;
        private readonly ResponseParserFactory _responseParserFactory;
        private readonly IHttpClientProvider _httpClientProvider;
        private readonly ISQLClientFactory _sqlClientFactory;
        private readonly INoSQLClientFactory _noSqlClientFactory;
        private readonly IValueManager _valueManager;
        /// <summary>
        /// Raw text of the most recent response; every scenario in a chain overwrites it, including
        /// nested ones, so after a chain completes it holds the last response read.
        /// </summary>
        protected string _fullResponse = string.Empty;

        protected ScenarioProcessorBase(ProcessingContext context, IHttpClientProvider httpClientProvider, ISQLClientFactory sqlClientFactory, INoSQLClientFactory noSqlClientFactory, IValueManager valueManager)
        {
            _context = context;
            // The factory is built once from the context, so every REST response handled by this
            // processor is parsed with the same context.
            _responseParserFactory = new ResponseParserFactory(_context);
            _httpClientProvider = httpClientProvider;
            _sqlClientFactory = sqlClientFactory;
            _noSqlClientFactory = noSqlClientFactory;
            _valueManager = valueManager;
        }

        /// <summary>
        /// Entry point: runs the given scenario, and any scenarios it chains to, using the value
        /// manager passed to the constructor.
        /// </summary>
        public async Task Execute(ProtocolScenario scenario, CancellationToken token)
        {
            await ProcessScenario(scenario, _valueManager, token);
        }

        /// <summary>
        /// customManager is the value manager for this level of the chain; nested calls receive the
        /// manager built from a match's variables, not the original one.
        /// </summary>
        private async Task ProcessScenario(ProtocolScenario scenario, IValueManager customManager, CancellationToken token)
        {
            Log.Debug($"CRM: Processing scenario '{(!string.IsNullOrEmpty(scenario.Id) ? scenario.Id : "Default")}'.");
            _context.Debugger?.ScenarioStarted(scenario);

            ResponseRepresentation response;

            switch (scenario.ScenarioType)
            {
                case ScenarioType.REST:
                    // A new HTTP client is created for each REST scenario and is disposed once the
                    // response is parsed, before matching starts.
                    using (var httpClient = await _httpClientProvider.Create(token))
                    {
                        _fullResponse = await ProcessRequest(scenario.Request, customManager, httpClient, token);
                        // A skipped or empty response becomes an empty value rather than null, so
                        // matching and the AllowEmpty path still run. REST responses get a parser
                        // chosen from the request settings, while the database results below are
                        // always parsed as JSON.
                        response = string.IsNullOrEmpty(_fullResponse) ? ResponseRepresentation.AsValue(string.Empty) : _responseParserFactory.GetParser(scenario.Request).Parse(_fullResponse);
                        break;
                    }
                case ScenarioType.SQLDatabase:
                    _fullResponse = await ProcessSQLDatabaseQuery(_sqlClientFactory, scenario.Query, customManager, token);
                    response = string.IsNullOrEmpty(_fullResponse) ? ResponseRepresentation.AsValue(string.Empty) : new JsonResponseParser().Parse(_fullResponse);
                    break;
                case ScenarioType.NoSQLDatabase:
                    _fullResponse = await ProcessNoSQLDatabaseCommand(_noSqlClientFactory, scenario.Command, customManager, token);
                    response = string.IsNullOrEmpty(_fullResponse) ? ResponseRepresentation.AsValue(string.Empty) : new JsonResponseParser().Parse(_fullResponse);
                    break;
                default:
                    throw new ArgumentException($"Unknown Scenario Type='{scenario.ScenarioType}'");
            }

            _context.Debugger?.ScenarioResponseFinished(scenario, response);
            var responseMatcher = new ResponseMatcher(_context, customManager);
            // Matching runs only after the response is fully parsed and the debugger notified; the
            // same ResponseMatcher is reused later to apply per-variable filters.
            var matchings = FindMatchings(scenario, response, responseMatcher);
            await ProcessFoundMatchings(scenario, customManager, matchings, responseMatcher, token);

            _context.Debugger?.ScenarioFinished(scenario);
        }

        /// <summary>
        /// Collects the matches of every rule group, in order, into one flat list; a null response
        /// or a scenario without rule groups yields an empty list, which the caller treats as no
        /// match.
        /// </summary>
        private static List<MatchingPath> FindMatchings(ProtocolScenario scenario, ResponseRepresentation response, ResponseMatcher responseMatcher)
        {
            var result = new List<MatchingPath>();
            if (response != null)
            {
                if (scenario.RuleGroups == null || !scenario.RuleGroups.Any())
                {
                    return result;
                }

                foreach (var ruleGroup in scenario.RuleGroups)
                {
                    var matchings = responseMatcher.FindMatching(response, ruleGroup.Rules);
                    result.AddRange(matchings);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs each match in list order; the distinct set is created once per call, so duplicates
        /// are detected only among the matches of this one scenario response.
        /// </summary>
        private async Task ProcessFoundMatchings(ProtocolScenario scenario, IValueManager customManager, List<MatchingPath> matchings, ResponseMatcher responseMatcher, CancellationToken token)
        {
            if (matchings.Any())
            {
                var distinctMatchings = new HashSet<string>();
                foreach (var matching in matchings)
                {
                    await ProcessMatching(scenario, matching, responseMatcher, customManager, distinctMatchings, token);
                }
            }
            else
            {
                // With no matches, AllowEmpty lets the scenario continue once with a null match:
                // every variable becomes an empty string, and passing a null set skips duplicate
                // detection.
                if (scenario.Outputs.AllowEmpty)
                {
                    Log.Debug("CRM: Continue with empty matching.");
                    await ProcessMatching(scenario, null, responseMatcher, customManager, null, token);
                }
                else
                {
                    Log.Debug("CRM: No matchings found.");
                }
            }
        }

        /// <summary>
        /// Builds one set of variables from a match and drops it if an earlier match of the same
        /// response produced the same key. Otherwise it either chains to the next scenario or hands
        /// the variables to the subclass's final step.
        /// </summary>
        private async Task ProcessMatching(ProtocolScenario scenario, MatchingPath matching, ResponseMatcher responseMatcher, IValueManager customManager, HashSet<string> distinctMatchings, CancellationToken token)
        {
            var valueProvider = new VariablesProvider();
            var variableMatchingResults = new List<VariableMatchingResult>();
            foreach (var variable in scenario.Variables)
            {
                var variableMatching = matching;
                // A variable with a filter narrows the match to the first sub-match the filter
                // rules find; when none is found, or the match itself is null, the variable's
                // value is an empty string.
                if ((variable.Filter?.Any() ?? false) && variableMatching != null)
                {
                    variableMatching = responseMatcher.FindMatching(matching, variable.Filter).FirstOrDefault();
                }

                var variableValue = variableMatching?.GetValue(MatchingPath.GetPathElements(variable), variable.LookupValue) ?? string.Empty;
                valueProvider.AddVariable(variable.Name, variableValue);
                variableMatchingResults.Add(new VariableMatchingResult(variable, variableMatching, variableValue));
            }

            if (distinctMatchings != null)
            {
                // The key is whatever GetParametersString returns for the collected variables; if
                // two matches produce equal keys, the second one returns here, without chaining
                // and without producing a final result.
                var distinctMatchingsKey = valueProvider.GetParametersString();
                if (distinctMatchings.Contains(distinctMatchingsKey))
                {
                    return;
                }

                distinctMatchings.Add(distinctMatchingsKey);
                Log.Debug("CRM: Filtered variables for matching:");
                foreach (var item in valueProvider.Variables)
                {
                    Log.Debug($"CRM:    '{item.Key}' = '{item.Value}'");
                }
            }

            _context.Debugger?.ScenarioVariableSet(variableMatchingResults);

            // The subclass decides how the new variables combine with the incoming manager; the
            // result is used by whichever step follows, the chained scenario or the final result.
            var newValueManager = ProcessValueManager(customManager, valueProvider);

            if (!string.IsNullOrEmpty(scenario.Outputs?.Next))
            {
                // Next scenarios are looked up by Id among all template scenarios and the first
                // with that Id wins; an unknown Id throws ArgumentException, which aborts the
                // whole run.
                var newScenario = _context.Template.Scenarios.FirstOrDefault(s => s.Id == scenario.Outputs.Next);
                if (newScenario == null)
                {
                    throw new ArgumentException("Unknown scenario Id='" + scenario.Outputs.Next + "'");
                }

                // The chained scenario runs fully, including its own matches and chains, before
                // the next match of this scenario is processed.
                await ProcessScenario(newScenario, newValueManager, token);
            }
            else
            {
                ProcessFinalResult(scenario, newValueManager);
            }
        }

        /// <summary>
        /// Builds a body from the request's message template. A MessagePasses of zero or less
        /// counts as one pass; with 2 passes, the text produced by the first evaluation is
        /// evaluated again, so expressions that appear inside substituted values are expanded too.
        /// </summary>
        private HttpContent CreateStringContent(ScenarioRequest request, string requestString, IValueManager customManager)
        {
            var content = request.Message;
            var passes = request.MessagePasses > 0 ? request.MessagePasses : 1;
            while (passes-- > 0)
            {
                content = _context.ExpressionEvaluator.ParseExpression(content, false, customManager);
            }

            _context.Debugger?.ScenarioRequestMessageObtained(content);
            Log.Debug($"CRM: Performing POST request to '{requestString}' with message '{content}'.");
            // The content type comes from the request definition, and the body is always UTF-8
            // encoded.
            return new StringContent(content, Encoding.UTF8, request.RequestContentType);
        }

        /// <summary>
        /// Turns a request item tree into JSON recursively: a RequestObject becomes a JObject, and
        /// anything else is cast to RequestArray and becomes a JArray. Items whose IsSkipped
        /// returns true are left out.
        /// </summary>
        private JToken CreateJsonFromPostValues(RequestItem requestItem, IValueManager customManager)
        {
            JToken root;
            // The add delegate hides the difference between the two containers: for objects it
            // adds a named property, for arrays it ignores the name and appends the value.
            Add add;

            if (requestItem is RequestObject)
            {
                root = new JObject();
                add = (string propertyName, JToken value) => { ((JObject)root).Add(propertyName, value); };
                var obj = (RequestObject)requestItem;
                if (obj.Values != null)
                {
                    foreach (var item in obj.Values)
                    {
                        if (item.IsSkipped(_context, customManager))
                        {
                            continue;
                        }

                        var value = item.Evaluate(_context, customManager);
                        // Integer and Boolean values are converted from the evaluated text.
                        // long.Parse and bool.Parse throw FormatException if the text is not a
                        // whole number or "true"/"false", and a repeated key makes JObject.Add
                        // throw.
                        if (item.ValueType == ValueType.Integer)
                        {
                            add(item.Key, long.Parse(value));
                        }
                        else if (item.ValueType == ValueType.Boolean)
                        {
                            add(item.Key, bool.Parse(value));
                        }
                        else
                        {
                            add(item.Key, value);
                        }
                    }
                }

                if (obj.Objects != null)
                {
                    foreach (var item in obj.Objects)
                    {
                        if (item.IsSkipped(_context, customManager))
                        {
                            continue;
                        }
                        // Keys of nested objects and arrays are expressions evaluated against the
                        // current manager, whereas keys of plain values are used as written.
                        add(_context.ExpressionEvaluator.ParseExpression(item.Key, false, customManager), CreateJsonFromPostValues(item, customManager));
                    }
                }

                if (obj.Arrays != null)
                {
                    foreach (var item in obj.Arrays)
                    {
                        if (item.IsSkipped(_context, customManager))
                        {
                            continue;
                        }
                        add(_context.ExpressionEvaluator.ParseExpression(item.Key, false, customManager), CreateJsonFromPostValues(item, customManager));
                    }
                }
            }
            else
            {
                root = new JArray();
                add = (string propertyName, JToken value) => { ((JArray)root).Add(value); };
                // Array items are checked by their runtime type; an item that is none of value,
                // object or array adds nothing.
                var arr = (RequestArray)requestItem;
                if (arr.Items != null)
                {
                    foreach (var item in arr.Items)
                    {
                        if (item is RequestValue value)
                        {
                            if (value.IsSkipped(_context, customManager))
                            {
                                continue;
                            }
                            var evaluateValue = value.Evaluate(_context, customManager);
                            if (value.ValueType == ValueType.Integer)
                            {
                                add(value.Key, long.Parse(evaluateValue));
                            }
                            else if (value.ValueType == ValueType.Boolean)
                            {
                                add(value.Key, bool.Parse(evaluateValue));
                            }
                            else
                            {
                                add(value.Key, evaluateValue);
                            }
                        }
                        else if (item is RequestObject obj)
                        {
                            if (obj.IsSkipped(_context, customManager))
                            {
                                continue;
                            }
                            // The key expression is still evaluated here, but the array add
                            // delegate discards it, so array elements carry no names.
                            add(_context.ExpressionEvaluator.ParseExpression(obj.Key, false, customManager), CreateJsonFromPostValues(obj, customManager));
                        }
                        else if (item is RequestArray array)
                        {
                            if (array.IsSkipped(_context, customManager))
                            {
                                continue;
                            }
                            add(_context.ExpressionEvaluator.ParseExpression(array.Key, false, customManager), CreateJsonFromPostValues(array, customManager));
                        }
                    }
                }
            }
            return root;
        }

        /// <summary>
        /// Builds and sends one HTTP request and returns the response body; it returns null when
        /// SkipIf evaluates to true, and the caller then treats the response as empty.
        /// </summary>
        private async Task<string> ProcessRequest(ScenarioRequest request, IValueManager customManager, HttpClient client, CancellationToken token)
        {
            // SkipIf is evaluated with the second flag set to true, and its result must read as
            // "true" or "false", or bool.Parse throws.
            if (!string.IsNullOrEmpty(request.SkipIf) && bool.Parse(_context.ExpressionEvaluator.ParseExpression(request.SkipIf, true, customManager)))
            {
                Log.Debug("CRM: Skipping request...");
                return null;
            }

            // The URL is an expression; the evaluated text must form an absolute URI, or the Uri
            // constructor throws UriFormatException.
            var requestString = _context.ExpressionEvaluator.ParseExpression(request.Url, false, customManager);
            _context.Debugger?.ScenarioRequestTextObtained(requestString);
            using (var httpRequestMessage = new HttpRequestMessage { RequestUri = new Uri(requestString) })
            {
                if (request.Headers != null)
                {
                    // Header values are evaluated for each request, and skipped headers are not
                    // added at all.
                    foreach (var item in request.Headers.Where(x => !x.IsSkipped(_context, customManager)))
                    {
                        httpRequestMessage.Headers.Add(item.Key, item.Evaluate(_context, customManager));
                    }
                }

                switch (request.RequestType)
                {
                    case RequestType.Get:
                        Log.Debug($"CRM: Performing GET request '{requestString}'.");
                        httpRequestMessage.Method = System.Net.Http.HttpMethod.Get;
                        break;
                    case RequestType.Post:
                    case RequestType.Put:
                        // POST and PUT share the body logic below, and the log lines say POST for
                        // both.
                        httpRequestMessage.Method = request.RequestType == RequestType.Post ? System.Net.Http.HttpMethod.Post : System.Net.Http.HttpMethod.Put;
                        HttpContent httpContent = null;
                        // Body choice: with JSON encoding, the post value tree becomes JSON;
                        // otherwise flat post values become a form. Without post values, or with a
                        // tree that has no flat values, the raw message template is sent.
                        if (request.PostValues != null && request.PostValues.HasContent())
                        {
                            if (request.RequestEncoding == RequestEncodingType.Json)
                            {
                                var json = CreateJsonFromPostValues(request.PostValues, customManager).ToString(Newtonsoft.Json.Formatting.None);
                                _context.Debugger?.ScenarioRequestMessageObtained(json);
                                Log.Debug($"CRM: Performing POST request to '{requestString}' with message '{json}'.");
                                httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                            }
                            else
                            {
                                if (request.PostValues.Values != null)
                                {
                                    var dictionary = new Dictionary<string, string>();
                                    Log.Debug($"CRM: Performing POST request to '{requestString}' with following form values:");
                                    // Dictionary.Add throws ArgumentException if two items that
                                    // are not skipped share a key.
                                    foreach (var item in request.PostValues.Values)
                                    {
                                        if (item.IsSkipped(_context, customManager))
                                        {
                                            continue;
                                        }

                                        var value = item.Evaluate(_context, customManager);
                                        dictionary.Add(item.Key, value);
                                        Log.Debug($"CRM:    '{item.Key}' = '{value}'");
                                    }
                                    _context.Debugger?.ScenarioRequestFormObtained(dictionary);
                                    httpContent = new FormUrlEncodedContent(dictionary);
                                    // Nowadays we have more and more variables with languages which are encoded like a%20b or a+b. In this cases .Net doesn't properly encode charset so we have stupid 400 Bad Request error!!!!!!
                                    httpContent.Headers.ContentType.CharSet = "utf-8";
                                }
                                else
                                {
                                    httpContent = CreateStringContent(request, requestString, customManager);
                                }
                            }
                        }
                        else
                        {
                            httpContent = CreateStringContent(request, requestString, customManager);
                        }

                        httpRequestMessage.Content = httpContent;
                        break;
                    default:
                        throw new ArgumentException($"Unknown request type: {request.RequestType}");
                }

                // The response is disposed after its body is read or the error is raised.
                using (var httpResponseMessage = await client.SendAsync(httpRequestMessage, token))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        // The body is read as bytes and decoded as UTF-8, whatever charset the
                        // server declares.
                        var response = httpResponseMessage.Content == null ? string.Empty : Encoding.UTF8.GetString(await httpResponseMessage.Content.ReadAsByteArrayAsync());
                        Log.Debug($"CRM: The response is: '{response}'");
                        _context.Debugger?.ScenarioResponseTextObtained(response);
                        return response;
                    }

                    // Status 429 gets its own exception, carrying the server's Retry-After header
                    // (which may be null), so callers can back off separately from other failures.
                    if (httpResponseMessage.StatusCode == (System.Net.HttpStatusCode)429)
                    {
                        throw new TooManyRequestsException(httpResponseMessage.Headers.RetryAfter);
                    }

                    // Any other failure status throws, with the status code, reason phrase and
                    // body text in the message.
                    var content = httpResponseMessage.Content == null ? string.Empty : await httpResponseMessage.Content.ReadAsStringAsync();
                    throw new Exception("Server returned a non successful status code - HTTPStatusCode=" + httpResponseMessage.StatusCode + " - Reason=" + httpResponseMessage.ReasonPhrase + " - Content=" + content);
                }
            }
        }

        /// <summary>
        /// Runs one SQL statement and returns its result as text, which the caller parses as JSON;
        /// it returns null when SkipIf is true.
        /// </summary>
        private async Task<string> ProcessSQLDatabaseQuery(ISQLClientFactory sqlClientFactory, ScenarioQuery query, IValueManager customManager, CancellationToken token)
        {
            if (!string.IsNullOrEmpty(query.SkipIf) && bool.Parse(_context.ExpressionEvaluator.ParseExpression(query.SkipIf, true, customManager)))
            {
                Log.Debug("CRM: Skipping SQL database query...");
                return null;
            }

            // The connection string is evaluated once, while the statement is evaluated
            // StatementPasses times (at least once), each pass feeding its output to the next.
            var connectionString = _context.ExpressionEvaluator.ParseExpression(query.ConnectionString, false, customManager);
            var queryStatement = query.Statement;
            var passes = query.StatementPasses > 0 ? query.StatementPasses : 1;
            while (passes-- > 0)
            {
                queryStatement = _context.ExpressionEvaluator.ParseExpression(queryStatement, false, customManager);
            }

            var sb = new StringBuilder();
            sb.Append("ConnectionString: ").Append(connectionString).AppendLine();
            sb.Append("Statement: ").Append(queryStatement).AppendLine();
            // The debugger receives the connection string and the final statement together as one
            // block of text.
            _context.Debugger?.ScenarioRequestTextObtained(sb.ToString());

            var client = sqlClientFactory.CreateSQLDatabaseClient(query.DatabaseType, connectionString);

            Log.Debug($"CRM: Executing SQL Query using Query Statement '{queryStatement}'.");
            var result = await client.Execute(queryStatement, token);
            Log.Debug($"CRM: The result of the SQL Query Execution is \n'{result}' .");
            _context.Debugger?.ScenarioResponseTextObtained(result);
            return result;
        }

        /// <summary>
        /// Runs one NoSQL filter or insert and returns the result text. Connection string, database
        /// and collection are evaluated once; the command text is evaluated CommandPasses times,
        /// with a minimum of one.
        /// </summary>
        private async Task<string> ProcessNoSQLDatabaseCommand(INoSQLClientFactory noSQLClientFactory, ScenarioCommand scenarioCommand, IValueManager customManager, CancellationToken token)
        {
            if (!string.IsNullOrEmpty(scenarioCommand.SkipIf) && bool.Parse(_context.ExpressionEvaluator.ParseExpression(scenarioCommand.SkipIf, true, customManager)))
            {
                Log.Debug("CRM: Skipping NoSQL database command...");
                return null;
            }

            var connectionString = _context.ExpressionEvaluator.ParseExpression(scenarioCommand.ConnectionString, false, customManager);
            var database = _context.ExpressionEvaluator.ParseExpression(scenarioCommand.Database, false, customManager);
            var collection = _context.ExpressionEvaluator.ParseExpression(scenarioCommand.Collection, false, customManager);
            var command = scenarioCommand.Command;
            var passes = scenarioCommand.CommandPasses > 0 ? scenarioCommand.CommandPasses : 1;
            while (passes-- > 0)
            {
                command = _context.ExpressionEvaluator.ParseExpression(command, false, customManager);
            }

            var sb = new StringBuilder();
            sb.Append("ConnectionString: ").Append(connectionString).AppendLine();
            sb.Append("NoSQLDatabase: ").Append(database).AppendLine();
            sb.Append("NoSQLCollection: ").Append(collection).AppendLine();
            sb.Append("Command: ").Append(command).AppendLine();
            _context.Debugger?.ScenarioRequestTextObtained(sb.ToString());

            // Unlike the debugger text, the log text leaves out the connection string.
            var logConfiguration = $"NoSQLDatabase: {database}\nNoSQLCollection: {collection}\nCommand: {command}\n";

            var client = noSQLClientFactory.CreateNoSQLDatabaseClient(scenarioCommand.DatabaseType, connectionString);
            switch (scenarioCommand.CommandType)
            {
                case NoSQLDatabaseCommandType.Filter:
                    Log.Debug($"CRM: Executing Filter NoSQL Command using the Configuration: \n'{logConfiguration}'.");
                    string filterDefinition;
                    // Command data with content takes precedence; the evaluated command text is
                    // used only when there is no such data.
                    if (scenarioCommand.CommandData != null && scenarioCommand.CommandData.HasContent())
                    {
                        filterDefinition = CreateJsonFromPostValues(scenarioCommand.CommandData, customManager).ToString(Newtonsoft.Json.Formatting.None);
                        _context.Debugger?.ScenarioRequestMessageObtained(filterDefinition);
                        Log.Debug($"CRM: Filter NoSQL Command Data: \n'{filterDefinition}'.");
                    }
                    else
                    {
                        filterDefinition = command;
                        _context.Debugger?.ScenarioRequestMessageObtained(filterDefinition);
                        Log.Debug($"CRM: Filter NoSQL Json Command Data passed as text in Command Property: \n'{filterDefinition}'.");
                    }
                    var filterResult = await client.Filter(filterDefinition, database, collection, token);
                    _context.Debugger?.ScenarioResponseTextObtained(filterResult);
                    Log.Debug($"CRM: The result of the Filter NoSQL Command Execution is \n'{filterResult}' .");
                    return filterResult;

                // Insert makes the same choice between command data and command text as Filter.
                case NoSQLDatabaseCommandType.Insert:
                    Log.Debug($"CRM: Executing Insert NoSQL Command using the Configuration: \n'{logConfiguration}'.");
                    string insertData;
                    if (scenarioCommand.CommandData != null && scenarioCommand.CommandData.HasContent())
                    {
                        insertData = CreateJsonFromPostValues(scenarioCommand.CommandData, customManager).ToString(Newtonsoft.Json.Formatting.None);
                        _context.Debugger?.ScenarioRequestMessageObtained(insertData);
                        Log.Debug($"CRM: Insert NoSQL Command Data: \n'{insertData}'.");
                    }
                    else
                    {
                        insertData = command;
                        _context.Debugger?.ScenarioRequestMessageObtained(insertData);
                        Log.Debug($"CRM: Insert NoSQL Command Data passed as text in Command Property: \n'{insertData}'.");
                    }
                    var insertResult = await client.Insert(insertData, database, collection, token);
                    _context.Debugger?.ScenarioResponseTextObtained(insertResult);
                    Log.Debug($"CRM: The result of the Insert NoSQL Command Execution is \n'{insertResult}' .");
                    return insertResult;

                default:
                    throw new ArgumentException($"Unknown command type: {scenarioCommand.CommandType}");
            }
        }

        /// <summary>
        /// Called for each distinct match of the last scenario in a chain, with the manager built
        /// from that match's variables.
        /// </summary>
        protected abstract void ProcessFinalResult(ProtocolScenario scenario, IValueManager valueManager);

        /// <summary>
        /// Returns the manager to use from here on, built from the incoming manager and the
        /// variables of one match.
        /// </summary>
        protected abstract IValueManager ProcessValueManager(IValueManager valueManager, VariablesProvider valueProvider);

        /// <summary>
        /// Signature shared by both container cases in CreateJsonFromPostValues; array insertion
        /// ignores propertyName.
        /// </summary>
        public delegate void Add(string propertyName, JToken value);
    }
}
