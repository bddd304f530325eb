/*
 * Wraps one ProtocolScenario for the template tree and the property grid. Each scalar property
 * forwards to the scenario or to its Request, Query, Command or Outputs part, and raises
 * OnPropertyChanged under its own C# name only when the value differs. The constructor builds the
 * three child nodes plus three views kept outside the children, for the headers, the post body and
 * the command data, which CloneTo copies itself. GetExpressionVariables turns the keyed variables
 * into expression variables, and GetPanel builds a fresh scenario panel on each call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using CrmIntegration;
using CrmIntegrationTool.Converters;
using CrmIntegrationTool.Panels;

namespace CrmIntegrationTool.ViewModel
{
    /// <summary>
    /// View of one scenario. Its children are the rule groups, variables and outputs nodes; the
    /// request, query and command of the scenario are edited in the property grid, each under its
    /// own category, and the long texts of its type in the scenario panel.
    /// </summary>
    public class ScenarioView : BaseView, IExpressionVariablesProvider, IUiPanelProvider
    {
        private readonly ProtocolScenario _scenario;
        /// <summary>
        /// Kept in its own field as well as among the children because GetExpressionVariables reads
        /// its items.
        /// </summary>
        private readonly VariablesView _variablesView;
        private readonly RequestValuesView _headersView;
        private readonly RequestObjectView _postValuesView;
        private readonly RequestObjectView _commandDataView;
        /// <summary>
        /// Built once in the constructor; Children returns this same list object each time.
        /// </summary>
        private readonly List<BaseView> _children;

        public ScenarioView(BaseView parent, ProtocolScenario scenario) : base(parent, scenario)
        {
            _scenario = scenario;
            _variablesView = new VariablesView(this, _scenario);
            // Headers are read and written through a provider over the request, so edits made
            // through the headers view land in the request.
            _headersView = new RequestValuesView(this, new ScenarioRequestValuesProvider(_scenario.Request));
            // Request and Command are dereferenced here, so a scenario with a null Request or
            // Command throws NullReferenceException in this constructor.
            _postValuesView = new RequestObjectView(this, _scenario.Request.PostValues);
            _commandDataView = new RequestObjectView(this, _scenario.Command.CommandData);
            // The array order gives the order of Children: rule groups, then variables, then
            // outputs. RuleGroupsView and OutputsView are created here and kept only in this list.
            _children = new List<BaseView>(new BaseView[]
            {
                new RuleGroupsView(this, _scenario),
                _variablesView,
                new OutputsView(this, _scenario.Outputs),
            });
        }

        public override List<BaseView> Children => _children;

        public override string ToString()
        {
            // A null Id gives an empty label rather than null.
            return _scenario.Id ?? "";
        }

        /// <summary>
        /// Id is also read by GetExpressionVariables into each variable's description, so a rename
        /// shows in descriptions built after it.
        /// </summary>
        public string Id
        {
            get => _scenario.Id;
            set
            {
                if (_scenario.Id != value)
                {
                    _scenario.Id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// Grid name Type, stored as the model's ScenarioType.
        /// </summary>
        public ScenarioType Type
        {
            get => _scenario.ScenarioType;
            set
            {
                if (_scenario.ScenarioType != value)
                {
                    _scenario.ScenarioType = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        public string EntityId
        {
            get => _scenario.EntityId;
            set
            {
                if (_scenario.EntityId != value)
                {
                    _scenario.EntityId = value;
                    OnPropertyChanged(nameof(EntityId));
                }
            }
        }

        /// <summary>
        /// Edited as an expression, unlike EntityId, which is plain text.
        /// </summary>
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string EntityOrder
        {
            get => _scenario.EntityOrder;
            set
            {
                if (_scenario.EntityOrder != value)
                {
                    _scenario.EntityOrder = value;
                    OnPropertyChanged(nameof(EntityOrder));
                }
            }
        }

        /// <summary>
        /// Stored on the scenario's Outputs object, which this getter dereferences; the type
        /// converter handles the grid's text for it.
        /// </summary>
        [Category("Outputs")]
        [TypeConverter(typeof(ScenarioIdStringConverter))]
        public string Next
        {
            get => _scenario.Outputs.Next;
            set
            {
                if (_scenario.Outputs.Next != value)
                {
                    _scenario.Outputs.Next = value;
                    OnPropertyChanged(nameof(Next));
                }
            }
        }

        /// <summary>
        /// Also stored on Outputs, under the same grid category as Next.
        /// </summary>
        [Category("Outputs")]
        public bool AllowEmpty
        {
            get => _scenario.Outputs.AllowEmpty;
            set
            {
                if (_scenario.Outputs.AllowEmpty != value)
                {
                    _scenario.Outputs.AllowEmpty = value;
                    OnPropertyChanged(nameof(AllowEmpty));
                }
            }
        }

        /// <summary>
        /// Three SkipIf properties, for REST, SQL and NoSQL, share the display name SkipIf and are
        /// told apart by category; the change notice uses the C# name, e.g. RequestSkipIf.
        /// </summary>
        [Category("REST")]
        [DisplayName("SkipIf")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string RequestSkipIf
        {
            get => _scenario.Request.SkipIf;
            set
            {
                if (_scenario.Request.SkipIf != value)
                {
                    _scenario.Request.SkipIf = value;
                    OnPropertyChanged(nameof(RequestSkipIf));
                }
            }
        }

        /// <summary>
        /// Url, Message, Statement and Command are expressions; the Passes value next to each is
        /// written to the model without any range check.
        /// </summary>
        [Category("REST")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string Url
        {
            get => _scenario.Request.Url;
            set
            {
                if (_scenario.Request.Url != value)
                {
                    _scenario.Request.Url = value;
                    OnPropertyChanged(nameof(Url));
                }
            }
        }

        /// <summary>
        /// These REST settings are stored on Request as given, with no checking against each other.
        /// </summary>
        [Category("REST")]
        public RequestType RequestType
        {
            get => _scenario.Request.RequestType;
            set
            {
                if (_scenario.Request.RequestType != value)
                {
                    _scenario.Request.RequestType = value;
                    OnPropertyChanged(nameof(RequestType));
                }
            }
        }

        [Category("REST")]
        public RequestEncodingType RequestEncoding
        {
            get => _scenario.Request.RequestEncoding;
            set
            {
                if (_scenario.Request.RequestEncoding != value)
                {
                    _scenario.Request.RequestEncoding = value;
                    OnPropertyChanged(nameof(RequestEncoding));
                }
            }
        }

        [Category("REST")]
        public string RequestContentType
        {
            get => _scenario.Request.RequestContentType;
            set
            {
                if (_scenario.Request.RequestContentType != value)
                {
                    _scenario.Request.RequestContentType = value;
                    OnPropertyChanged(nameof(RequestContentType));
                }
            }
        }

        [Category("REST")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string Message
        {
            get => _scenario.Request.Message;
            set
            {
                if (_scenario.Request.Message != value)
                {
                    _scenario.Request.Message = value;
                    OnPropertyChanged(nameof(Message));
                }
            }
        }

        [Category("REST")]
        public int MessagePasses
        {
            get => _scenario.Request.MessagePasses;
            set
            {
                if (_scenario.Request.MessagePasses != value)
                {
                    _scenario.Request.MessagePasses = value;
                    OnPropertyChanged(nameof(MessagePasses));
                }
            }
        }

        [Category("REST")]
        public ResponseType ResponseType
        {
            get => _scenario.Request.ResponseType;
            set
            {
                if (_scenario.Request.ResponseType != value)
                {
                    _scenario.Request.ResponseType = value;
                    OnPropertyChanged(nameof(ResponseType));
                }
            }
        }

        /// <summary>
        /// The SQL properties all write to the scenario's Query part, dereferencing it on every get
        /// and set.
        /// </summary>
        [Category("SQL")]
        [DisplayName("SkipIf")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string QuerySkipIf
        {
            get => _scenario.Query.SkipIf;
            set
            {
                if (_scenario.Query.SkipIf != value)
                {
                    _scenario.Query.SkipIf = value;
                    OnPropertyChanged(nameof(QuerySkipIf));
                }
            }
        }

        /// <summary>
        /// Shown as DatabaseType, like NoSqlDatabaseType under NoSQL; the two C# names differ
        /// because one class cannot hold two properties of the same name.
        /// </summary>
        [Category("SQL")]
        [DisplayName("DatabaseType")]
        public SQLDatabaseType SqlDatabaseType
        {
            get => _scenario.Query.DatabaseType;
            set
            {
                if (_scenario.Query.DatabaseType != value)
                {
                    _scenario.Query.DatabaseType = value;
                    OnPropertyChanged(nameof(SqlDatabaseType));
                }
            }
        }

        /// <summary>
        /// Both connection strings are expressions and share one display name, separated by
        /// category.
        /// </summary>
        [Category("SQL")]
        [DisplayName("ConnectionString")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string QueryConnectionString
        {
            get => _scenario.Query.ConnectionString;
            set
            {
                if (_scenario.Query.ConnectionString != value)
                {
                    _scenario.Query.ConnectionString = value;
                    OnPropertyChanged(nameof(QueryConnectionString));
                }
            }
        }

        [Category("SQL")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string Statement
        {
            get => _scenario.Query.Statement;
            set
            {
                if (_scenario.Query.Statement != value)
                {
                    _scenario.Query.Statement = value;
                    OnPropertyChanged(nameof(Statement));
                }
            }
        }

        [Category("SQL")]
        public int StatementPasses
        {
            get => _scenario.Query.StatementPasses;
            set
            {
                if (_scenario.Query.StatementPasses != value)
                {
                    _scenario.Query.StatementPasses = value;
                    OnPropertyChanged(nameof(StatementPasses));
                }
            }
        }

        /// <summary>
        /// The NoSQL properties write to the scenario's Command part, the same object whose
        /// CommandData the constructor wrapped.
        /// </summary>
        [Category("NoSQL")]
        [DisplayName("SkipIf")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string CommandSkipIf
        {
            get => _scenario.Command.SkipIf;
            set
            {
                if (_scenario.Command.SkipIf != value)
                {
                    _scenario.Command.SkipIf = value;
                    OnPropertyChanged(nameof(CommandSkipIf));
                }
            }
        }

        [Category("NoSQL")]
        [DisplayName("DatabaseType")]
        public NoSQLDatabaseType NoSqlDatabaseType
        {
            get => _scenario.Command.DatabaseType;
            set
            {
                if (_scenario.Command.DatabaseType != value)
                {
                    _scenario.Command.DatabaseType = value;
                    OnPropertyChanged(nameof(NoSqlDatabaseType));
                }
            }
        }

        [Category("NoSQL")]
        [DisplayName("ConnectionString")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string CommandConnectionString
        {
            get => _scenario.Command.ConnectionString;
            set
            {
                if (_scenario.Command.ConnectionString != value)
                {
                    _scenario.Command.ConnectionString = value;
                    OnPropertyChanged(nameof(CommandConnectionString));
                }
            }
        }

        /// <summary>
        /// Database and Collection are plain strings, with no expression editor.
        /// </summary>
        [Category("NoSQL")]
        public string Database
        {
            get => _scenario.Command.Database;
            set
            {
                if (_scenario.Command.Database != value)
                {
                    _scenario.Command.Database = value;
                    OnPropertyChanged(nameof(Database));
                }
            }
        }

        [Category("NoSQL")]
        public string Collection
        {
            get => _scenario.Command.Collection;
            set
            {
                if (_scenario.Command.Collection != value)
                {
                    _scenario.Command.Collection = value;
                    OnPropertyChanged(nameof(Collection));
                }
            }
        }

        [Category("NoSQL")]
        public NoSQLDatabaseCommandType CommandType
        {
            get => _scenario.Command.CommandType;
            set
            {
                if (_scenario.Command.CommandType != value)
                {
                    _scenario.Command.CommandType = value;
                    OnPropertyChanged(nameof(CommandType));
                }
            }
        }

        /// <summary>
        /// Command text, the NoSQL counterpart of Message and Statement.
        /// </summary>
        [Category("NoSQL")]
        [Editor(typeof(ExpressionEditor), typeof(UITypeEditor))]
        public string Command
        {
            get => _scenario.Command.Command;
            set
            {
                if (_scenario.Command.Command != value)
                {
                    _scenario.Command.Command = value;
                    OnPropertyChanged(nameof(Command));
                }
            }
        }

        /// <summary>
        /// Stored as given, like MessagePasses and StatementPasses.
        /// </summary>
        [Category("NoSQL")]
        public int CommandPasses
        {
            get => _scenario.Command.CommandPasses;
            set
            {
                if (_scenario.Command.CommandPasses != value)
                {
                    _scenario.Command.CommandPasses = value;
                    OnPropertyChanged(nameof(CommandPasses));
                }
            }
        }

        /// <summary>
        /// The list is the headers view's Items; the collection editor edits it through that view,
        /// which writes back through the provider.
        /// </summary>
        [Category("REST")]
        [Editor(typeof(CollectionViewEditor), typeof(UITypeEditor))]
        public List<RequestValueView> Headers => _headersView.Items;

        /// <summary>
        /// No setter: the grid expands the object view in place, as RequestObjectView carries an
        /// expandable converter.
        /// </summary>
        [Category("REST")]
        public RequestObjectView PostValues => _postValuesView;

        /// <summary>
        /// Same as PostValues, for the NoSQL command's body.
        /// </summary>
        [Category("NoSQL")]
        public RequestObjectView CommandData => _commandDataView;

        /// <summary>
        /// The grid copies the plain properties; the headers and bodies, which are not children,
        /// are cloned here.
        /// </summary>
        protected internal override void CloneTo(BaseView destination)
        {
            base.CloneTo(destination);
            // The destination must be a ScenarioView, or the cast throws InvalidCastException; its
            // three views already exist from its own constructor, so each is filled in place.
            var scenario = (ScenarioView)destination;
            _headersView.CloneTo(scenario._headersView);
            _postValuesView.CloneTo(scenario._postValuesView);
            _commandDataView.CloneTo(scenario._commandDataView);
        }

        /// <summary>
        /// The scenario's variables, for the expressions of this scenario and of the template when
        /// it authenticates through this scenario.
        /// </summary>
        public List<ExpressionVariable> GetExpressionVariables()
        {
            // Items with a null or empty Key are dropped. Example: in scenario "auth", a variable
            // with Key "token" and Path "$.access_token" gives ("token", "Variable of scenario
            // auth: $.access_token"); a null Id leaves the place after "scenario" empty.
            return _variablesView.Items.Where(v => !string.IsNullOrEmpty(v.Key))
                .Select(v => new ExpressionVariable(v.Key, $"Variable of scenario {Id}: {v.Path}")).ToList();
        }

        public UserControl GetPanel()
        {
            // A new panel on each call, bound to this view through SetScenario before it is
            // returned.
            var panel = new ScenarioPanel();
            panel.SetScenario(this);
            return panel;
        }
    }
}
