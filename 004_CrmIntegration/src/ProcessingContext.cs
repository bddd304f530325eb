using TcxLexicalParser;

namespace CrmIntegration
{
    /// <summary>
    /// What one processor's scenarios share: the template, the options, the values that
    /// expressions read and the debugger. Values are looked up in the scenario's own providers
    /// first, then the option values, the authentication variables, the template's parameter
    /// defaults, the established times that ReportCall leaves out for a call that never connected,
    /// and last an empty string, so a variable that nothing sets reads as "".
    /// </summary>
    internal class ProcessingContext
    {
        public ProcessingContext(CrmIntegrationTemplate template, IOptionsStorage optionsStorage)
            : this(template, optionsStorage, new VariablesProvider())
        {
        }

        private ProcessingContext(CrmIntegrationTemplate template, IOptionsStorage optionsStorage, VariablesProvider authVariablesProvider)
        {
            Template = template;
            OptionsStorage = optionsStorage;
            AuthVariablesProvider = authVariablesProvider;
            ValueManager = new ValueManager(
                new OptionsValueProvider(optionsStorage),
                authVariablesProvider,
                new TemplateDefaultsValueProvider(template.Parameters ?? new ProtocolParameter[0]),
                new PrefixDefaultsValueProvider("CallEstablishedTime"),
                new DefaultEmptyValueProvider());
            ExpressionEvaluator = new EscapedExpressionEvaluator(ValueManager, new IntegrationScript());
        }

        public CrmIntegrationTemplate Template { get; }

        public IOptionsStorage OptionsStorage { get; }

        /// <summary>
        /// Variables that an authentication scenario produced (tokens and the like).
        /// </summary>
        public VariablesProvider AuthVariablesProvider { get; }

        public IValueManager ValueManager { get; }

        public EscapedExpressionEvaluator ExpressionEvaluator { get; }

        public ICrmProcessorDebugger Debugger { get; private set; }

        /// <summary>
        /// A context for another template and options that shares this one's authentication
        /// variables, so a token already obtained stays in use.
        /// </summary>
        public ProcessingContext CreateKeepingAuth(CrmIntegrationTemplate template, IOptionsStorage optionsStorage)
        {
            return new ProcessingContext(template, optionsStorage, AuthVariablesProvider) { Debugger = Debugger };
        }

        public void AttachDebugger(ICrmProcessorDebugger debugger)
        {
            Debugger = debugger;
        }

        /// <summary>
        /// Option values by name, e.g. [UserName]; an option that is not set is not answered.
        /// [MaxLength], which the wizard writes as the number length, is the PBX compare length.
        /// </summary>
        private class OptionsValueProvider : IValueProvider
        {
            private readonly IOptionsStorage _optionsStorage;

            public OptionsValueProvider(IOptionsStorage optionsStorage)
            {
                _optionsStorage = optionsStorage;
            }

            public bool TryGetValue(string path, out object value)
            {
                value = _optionsStorage?.GetValue(path);
                if (value == null && path == "MaxLength")
                    value = _optionsStorage?.PbxOptions.MaxCompareLength;
                return value != null;
            }
        }
    }
}
