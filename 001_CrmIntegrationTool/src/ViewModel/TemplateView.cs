/*
 * Wraps a CrmIntegrationTemplate as the root of the editor's view tree. The constructor builds
 * four child views (parameters, authentication, scenarios and parameter values) and passes this
 * view to each as parent. The properties forward to the template and to its ConnectionOptions and
 * NumberOptions, raising a change notification only when the value actually differs. Editors also
 * ask it for sorted parameter and scenario names, found by searching the children by type. They
 * can also ask for the full list of expression variables, built from template parameters, fixed
 * built-in names and, for scenario authentication, that scenario's own variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrmIntegration;
using CrmIntegrationTool.Converters;
using CrmIntegrationTool.ViewModel.Debug;

namespace CrmIntegrationTool.ViewModel
{
    public class TemplateView : BaseView, IExpressionVariablesProvider
    {
        private readonly CrmIntegrationTemplate _template;
        /// <summary>
        /// Kept as a field so GetExpressionVariables can read the authentication type and the
        /// scenario id it names.
        /// </summary>
        private readonly AuthenticationView _authenticationView;
        private readonly ParameterValuesView _parameterValuesView;
        private readonly List<BaseView> _children;

        /// <summary>
        /// A null parent is passed to the base because this view is the top of the tree.
        /// </summary>
        public TemplateView(CrmIntegrationTemplate template) : base(null, template)
        {
            _template = template;
            _authenticationView = new AuthenticationView(this, _template.Authentication);
            _parameterValuesView = new ParameterValuesView(this, _template);
            // The lookups below find ParametersView and ScenariosView by type rather than by
            // position in this list.
            _children = new List<BaseView>(new BaseView[]
            {
                new ParametersView(this, _template),
                _authenticationView,
                new ScenariosView(this, _template),
                _parameterValuesView,
            });
        }

        public override List<BaseView> Children => _children;

        /// <summary>
        /// Browsable(false) hides the raw template object from the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CrmIntegrationTemplate Template => _template;

        public string Name
        {
            get => _template.Name;
            set
            {
                // Assigning the same name again raises no event. Every setter in this class
                // follows the same pattern.
                if (_template.Name != value)
                {
                    _template.Name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public string Country
        {
            get => _template.Country;
            set
            {
                if (value != _template.Country)
                {
                    _template.Country = value;
                    OnPropertyChanged(nameof(Country));
                }
            }
        }

        public int Version
        {
            get => _template.Version;
            set
            {
                if (_template.Version != value)
                {
                    _template.Version = value;
                    OnPropertyChanged(nameof(Version));
                }
            }
        }

        /// <summary>
        /// The property keeps the spelling "Councurrent", since its name is what the property grid
        /// shows.
        /// </summary>
        [System.ComponentModel.Category("Connection")]
        public int MaxCouncurrentRequests
        {
            // Reads through ConnectionOptions, so a template whose ConnectionOptions is null
            // throws NullReferenceException here.
            get => _template.ConnectionOptions.MaxConcurrentRequests;
            set
            {
                if (_template.ConnectionOptions.MaxConcurrentRequests != value)
                {
                    _template.ConnectionOptions.MaxConcurrentRequests = value;
                    OnPropertyChanged(nameof(MaxCouncurrentRequests));
                }
            }
        }

        /// <summary>
        /// Category groups this property with MaxLength under "Number" in the property grid.
        /// </summary>
        [System.ComponentModel.Category("Number")]
        public InternationalPrefix InternationalPrefix
        {
            get => _template.NumberOptions.Prefix;
            set
            {
                if (_template.NumberOptions.Prefix != value)
                {
                    _template.NumberOptions.Prefix = value;
                    OnPropertyChanged(nameof(InternationalPrefix));
                }
            }
        }



        [System.ComponentModel.Category("Number")]
        [System.ComponentModel.Editor(typeof(ExpressionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MaxLength
        {
            get => _template.NumberOptions.MaxLength;
            set
            {
                if (_template.NumberOptions.MaxLength != value)
                {
                    _template.NumberOptions.MaxLength = value;
                    OnPropertyChanged(nameof(MaxLength));
                }
            }
        }

        /// <summary>
        /// Returns the template name as is, which can be null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Flattens the children of every ParametersView and casts each to ParameterView, so any
        /// other child type throws InvalidCastException. Null or empty names are dropped,
        /// duplicates are kept, and the rest are sorted. Example: names "b", "", "a" give ["a",
        /// "b"].
        /// </summary>
        public List<string> GetParameterNames()
        {
            return Children.OfType<ParametersView>().SelectMany(s => s.Children.Select(ss => ((ParameterView)ss).Name))
                .Where(s => !string.IsNullOrEmpty(s)).OrderBy(s => s).ToList();
        }

        /// <summary>
        /// Every occurrence of the given name is removed. Example: ["a", "b", "c"] with "b" gives
        /// ["a", "c"]. A null argument removes nothing, because null names were already filtered
        /// out.
        /// </summary>
        public List<string> GetPossibleParentParameterNames(string parameterName)
        {
            return GetParameterNames().Where(name => name != parameterName).ToList();
        }

        /// <summary>
        /// Same as GetParameterNames, but collects ScenarioView Ids. Any non-ScenarioView child
        /// throws InvalidCastException.
        /// </summary>
        public List<string> GetScenarioNames()
        {
            return Children.OfType<ScenariosView>().SelectMany(s => s.Children.Select(ss => ((ScenarioView)ss).Id))
                .Where(s => !string.IsNullOrEmpty(s)).OrderBy(s => s).ToList();
        }

        /// <summary>
        /// Builds the list in three stages: template parameters first, then the fixed built-in
        /// names, then the authentication scenario's variables. This order matters because the
        /// final deduplication keeps the earliest entry for each name. For example, a template
        /// parameter named "Number" wins over the built-in "Number" and its description.
        /// </summary>
        public List<ExpressionVariable> GetExpressionVariables()
        {
            // A null Parameters array on the template throws ArgumentNullException from Select.
            var variables = _template.Parameters.Select(p => new ExpressionVariable(p.Name, p.Title)).ToList();

            // Connection phase
            variables.Add(new ExpressionVariable("Number", "Phone number to search"));
            variables.Add(new ExpressionVariable("Email", "Email to search."));
            variables.Add(new ExpressionVariable("CallDirection",
                "The call direction during contact lookup, it can be “Inbound” or “Outbound”."));
            variables.Add(new ExpressionVariable("CallType",
                "The type of call, it can be “Inbound”, “Outbound”, “Missed”, or “Notanswered”."));
            variables.Add(new ExpressionVariable("Name", "The name of the matched contact."));
            variables.Add(new ExpressionVariable("EntityId", "The ID of the matched entity (contact, lead or account)."));
            variables.Add(new ExpressionVariable("EntityType",
                "The type of the matched entity (contact, lead or account)."));
            variables.Add(new ExpressionVariable("QueueExtension",
                "The extension number of the queue, only when the call arrives to the agent through a queue."));
            variables.Add(new ExpressionVariable("ChatMessages", "The messages sent and received during the chat session."));

            // PBX Phase
            variables.Add(new ExpressionVariable("Agent", "The extension number of the agent handling the call."));
            variables.Add(new ExpressionVariable("AgentFirstName", "The first name of the agent handling the call."));
            variables.Add(new ExpressionVariable("AgentLastName", "The last name of the agent handling the call."));
            variables.Add(new ExpressionVariable("AgentEmail", "The email of the agent handling the call."));
            // The same call duration is offered in four forms: formatted text, minutes, seconds
            // and milliseconds.
            variables.Add(new ExpressionVariable("Duration", "The duration of the call in “hh:mm:ss” format."));
            variables.Add(new ExpressionVariable("DurationMinutes", "The duration of the call expressed as total minutes."));
            variables.Add(new ExpressionVariable("DurationSeconds", "The duration of the call expressed as total seconds."));
            variables.Add(new ExpressionVariable("DurationMilliseconds", "The duration of the call expressed as total milliseconds."));
            variables.Add(new ExpressionVariable("DateTime",
                "The start date & time of the call, in local time zone, formatted using the local culture from the BRIVOLIA server."));
            variables.Add(new ExpressionVariable("CallStartTimeLocal",
                "The start date & time of the call, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[CallStartTimeLocal].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("CallStartTimeUTC",
                "The start date & time of the call, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[CallStartTimeUTC].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("CallEstablishedTimeLocal",
                "The date & time in which the call was established, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[CallEstablishedTimeLocal].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("CallEstablishedTimeUTC",
                "The date & time in which the call was established, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[CallEstablishedTimeUTC].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("CallEndTimeLocal",
                "The end date & time of the call, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[CallEndTimeLocal].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("CallEndTimeUTC",
                "The end date & time of the call, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[CallEndTimeUTC].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            // The Millis variants pair with the DateTime variants above, one pair for each of
            // start, established and end, in local time and UTC.
            variables.Add(new ExpressionVariable("CallStartTimeLocalMillis",
                "The start date & time of the call, in the local time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("CallStartTimeUTCMillis",
                "The start date & time of the call, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("CallEstablishedTimeLocalMillis",
                "The date & time in which the call was established, in the local time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("CallEstablishedTimeUTCMillis",
                "The date & time in which the call was established, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("CallEndTimeLocalMillis",
                "The end date & time of the call, in local time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("CallEndTimeUTCMillis",
                "The end date & time of the call, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."));
            // Chat start and end times follow the same local/UTC and DateTime/Millis pattern as
            // the call times.
            variables.Add(new ExpressionVariable("ChatStartTimeLocal",
                "The start date & time of the chat session, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatStartTimeLocal].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("ChatStartTimeUTC",
                "The start date & time of the chat session, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatStartTimeUTC].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("ChatEndTimeLocal",
                "The end date & time of the chat session, in local time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatEndTimeLocal].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("ChatEndTimeUTC",
                "The end date & time of the chat session, in UTC time zone, as a DateTime object, which can be formatted as the user wants. For example, it can be converted to string using the expression [[ChatEndTimeUTC].ToString(\"yyyy-MM-ddTHH:mm:ssZ\")]."));
            variables.Add(new ExpressionVariable("ChatStartTimeLocalMillis",
                "The start date & time of the chat session, in the local time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("ChatStartTimeUTCMillis",
                "The start date & time of the chat session, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("ChatEndTimeLocalMillis",
                "The end date & time of the chat session, in local time zone, expressed as milliseconds since epoch (aka unix time)."));
            variables.Add(new ExpressionVariable("ChatEndTimeUTCMillis",
                "The end date & time of the chat session, in UTC time zone, expressed as milliseconds since epoch (aka unix time)."));
            // CFD App search
            variables.Add(new ExpressionVariable("EntityID", "Entity ID to search by ID from a CFD app"));
            variables.Add(new ExpressionVariable("Query", "Query to search by Custom Query from a CFD app"));

            // From previous scenario found records
            variables.Add(new ExpressionVariable("FoundRecordCount", "Record count found by previous scenarios"));

            // RedirectUri and State are always offered, whatever authentication type is selected.
            variables.Add(new ExpressionVariable("RedirectUri", "Redirect URI for OAuth2 authentication"));
            variables.Add(new ExpressionVariable("State", "State for OAuth2 authentication"));

            // Only scenario authentication adds more variables. Other types add nothing here.
            if (_authenticationView.Type == AuthenticationType.Scenario)
            {
                // Matches the first ScenarioView whose Id equals the authentication value. If none
                // matches, such as after the scenario is renamed, nothing is added and no error is
                // raised.
                var scenario = Children.OfType<ScenariosView>().SelectMany(v => v.Children).OfType<ScenarioView>().FirstOrDefault(s => s.Id == _authenticationView.Value);
                if (scenario != null)
                {
                    variables.AddRange(scenario.GetExpressionVariables());
                }
            }

            // OrderBy is stable, so among entries with equal names the one added first stays
            // first, and group.First() keeps it. The result is sorted by name with one entry per
            // exact name.
            return variables.OrderBy(r => r.Name).GroupBy(e => e.Name).Select(group => group.First()).ToList();
        }
    }
}
