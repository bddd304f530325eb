/*
 * Holds the settings of one CRM integration: an identifier, the chosen template's country and
 * name, a phonebook priority option, per-variable choices, and which calls trigger contact
 * queries. The configuration creates its QueryCrmForContactsOptions and its variable dictionary
 * when it is built, so both start non-null and stay so unless a setter assigns null.
 * CrmIntegrationConfigurationEventArgs carries a configuration to event handlers, and its internal
 * constructor keeps the raising of such events inside this assembly.
 */
using System;
using System.Collections.Generic;

namespace CrmIntegration
{
    public class AlphaNumericNameAllowedException : Exception
    {
        public AlphaNumericNameAllowedException()
        {
        }
    }
    public class CrmIntegrationConfiguration
    {
        private readonly string _identifier;
        
        public CrmIntegrationConfiguration()
        {
            _identifier = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// The chained parameterless constructor first assigns a new GUID, which is then
        /// overwritten, so the given id is kept exactly as passed, even when it is null.
        /// </summary>
        public CrmIntegrationConfiguration(string id) : this()
        {
            _identifier = id;
        }
        
        public string Identifier
        {
            get { return _identifier; }
        }

        public string TemplateCountry { get; set; } = string.Empty;
        public string TemplateName { get; set; } = string.Empty;
        private PhonebookPriorityOptions _phonebookPriorityOptions = PhonebookPriorityOptions.AlwaysQuery;
        private QueryCrmForContactsOptions _queryCrmForContactsOptions = new QueryCrmForContactsOptions();

        public PhonebookPriorityOptions PhonebookPriorityOptions
        {
            get => _phonebookPriorityOptions;
            set => _phonebookPriorityOptions = value;
        }
        public QueryCrmForContactsOptions QueryCrmForContactsOptions
        {
            get => _queryCrmForContactsOptions;
            set => _queryCrmForContactsOptions = value;
        }
        
        /// <summary>
        /// Maps variable names to the values chosen for them; the setter replaces the whole
        /// dictionary rather than merging into it.
        /// </summary>
        private Dictionary<string, string> _variableChoices = new Dictionary<string, string>();
        public Dictionary<string, string> VariableChoices
        {
            get => _variableChoices;
            set => _variableChoices = value;
        }
    }
    
    public class QueryCrmForContactsOptions
    {
        private List<string> _dids;
        public QueryCrmForContactsOptions()
        {
            _dids = new List<string>();
        }
        public bool ForExternalCalls
        {
            get => _forExternalCalls;
            set => _forExternalCalls = value;
        }

        public bool ForDidCalls
        {
            get => _forDidCalls;
            set => _forDidCalls = value;
        }
        
        /// <summary>
        /// Starts empty; the setter swaps in the given list as it is.
        /// </summary>
        public List<string> Dids
        {
            get => _dids;
            set => _dids = value;
        }
        
        /// <summary>
        /// Both flags default to true, so a new options object queries the CRM for external and DID
        /// calls alike.
        /// </summary>
        private bool _forExternalCalls = true;
        private bool _forDidCalls = true;
    }
    
    public class CrmIntegrationConfigurationEventArgs : EventArgs
	{
		public readonly CrmIntegrationConfiguration CrmIntegration;

		internal CrmIntegrationConfigurationEventArgs(CrmIntegrationConfiguration crmIntegration)
		{
			CrmIntegration = crmIntegration;
		}
	}
}
