/*
 * Keeps one ICrmProcessor up to date for a single integration id. InitProcessor loads the
 * configuration and its template through the injected repositories and builds the processor with
 * the injected factory. It runs once from the constructor and again whenever the repository raises
 * Updated or Deleted for the same id, always under a lock shared by all wrappers. When the
 * configuration or its template is missing, the wrapper disposes itself: it clears Processor,
 * unsubscribes, and reports its id through the onDispose callback.
 */
using System;
using System.Linq;
using LoggerNet;
using System.Xml.Serialization;
using ExtensionUtils;
using ExtensionBase;
using GenericUtilsNet;
using TCX.Configuration;
using TcxLexicalParser;

namespace CrmIntegration
{
	internal class CrmProcessorWrapper : ICrmProcessorWrapper, IDisposable
	{
		public ICrmProcessor Processor { get; private set; }
		public CrmIntegrationConfiguration Configuration { get; private set; }
		public CrmIntegrationTemplate Template { get; private set; }

		private readonly string _identifier;
		private readonly ICrmTemplateProvider _templateRepository;
		/// <summary>
		/// Receives the wrapper's identifier when the wrapper disposes itself or is disposed.
		/// </summary>
		private readonly Action<string> _onDispose;
		private readonly Func<CrmIntegrationTemplate, IOptionsStorage, ICrmProcessor> _crmProcessorFactory;
		private readonly Func<CrmIntegrationConfiguration, IOptionsStorage> _crmOptionsFactory;
		private readonly ICrmIntegrationRepository _repository;

		public CrmProcessorWrapper(ICrmTemplateProvider templateRepository, ICrmIntegrationRepository repository, string identifier, Action<string> onDispose, Func<CrmIntegrationTemplate, IOptionsStorage, ICrmProcessor> crmProcessorFactory, Func<CrmIntegrationConfiguration, IOptionsStorage> crmOptionsFactory)
		{
			_repository = repository;
			_crmOptionsFactory = crmOptionsFactory;
			_crmProcessorFactory = crmProcessorFactory;
			_identifier = identifier;
			_onDispose = onDispose;
			_templateRepository = templateRepository;
			_repository.Deleted += IntegrationChanged;
			_repository.Updated += IntegrationChanged;

			// Runs after subscribing; if the link or its template is missing, the wrapper
			// disposes itself straight away, which also unsubscribes it.
			InitProcessor(identifier);
		}

		/// <summary>
		/// Events for other ids are ignored; the ordinal comparison means a different-case id is
		/// treated as another integration.
		/// </summary>
		private void IntegrationChanged(object sender, CrmIntegrationConfigurationEventArgs e)
		{
			if (e.CrmIntegration.Identifier != _identifier) 
				return;
			
			InitProcessor(e.CrmIntegration.Identifier);
		}

		/// <summary>
		/// True only when the old configuration names the same template as the one just loaded,
		/// that template has an OAuth parameter, and the first such parameter holds the same value
		/// in the old and new choices. The indexers throw KeyNotFoundException if either dictionary
		/// lacks that name.
		/// </summary>
		private bool IsSameRefreshToken(CrmIntegrationConfiguration oldConfiguration)
		{
			if (oldConfiguration.TemplateName == Template.Name)
			{
				var oauthParameters = Template.Parameters.Where(p => p.Type == ParameterType.OAuth);
				if (oauthParameters.Count() > 0)
				{
					var oauthParamName = oauthParameters.First().Name;
					return oldConfiguration.VariableChoices[oauthParamName] == Configuration.VariableChoices[oauthParamName];	
				}
			}
			return false;
		}
		/// <summary>
		/// Static, so initialisation is serialised across every wrapper, not only within one.
		/// </summary>
		private static readonly object initProcessorLock = new object();
		private void InitProcessor(string id)
		{
			lock (initProcessorLock)
			{
				// The configuration is re-read from the repository rather than taken from the
				// event, so after a deletion the lookup can come back empty and the wrapper
				// disposes itself.
				var crmIntegration = _repository.Find(id);
				CrmIntegrationTemplate template = null;

				if (crmIntegration != null)
				{
					template = LoadProtocolDefinition(crmIntegration);

					if (template == null)
					{
						Log.Warn($"CRM: Template file {crmIntegration.TemplateName} wasn't found for CRM configuration, CRM disabled");
					}
				}

				// Template is assigned before IsSameRefreshToken runs, so that check compares the
				// old configuration with the newly loaded template.
				if (crmIntegration != null && template != null)
				{
					// keep previous configuration
					var oldConfiguration = this.Configuration;

					Configuration = crmIntegration;
					Template = template;

					// create IOptionsStorage for protocol
					var optionsStorage = _crmOptionsFactory(Configuration);

					// keep the existing authorization when the OAuth token value is unchanged
					if (Processor != null && IsSameRefreshToken(oldConfiguration))
					{
						// Reached only after an earlier successful initialisation, because only
						// that sets Processor, so oldConfiguration is non-null here.
						Processor = Processor.CreateKeepingAuth(Template, optionsStorage);
					}
					else
					{
						// create CRM processor ICrmProcessor, everything starts here
						Processor = _crmProcessorFactory(Template, optionsStorage);
					}
				}
				else
					Dispose();
			}
		}

		/// <summary>
		/// Can run inside InitProcessor while the lock is held, including during construction, so
		/// onDispose may fire before the constructor returns.
		/// </summary>
		public void Dispose()
		{
			Processor = null;
			_repository.Deleted -= IntegrationChanged;
			_repository.Updated -= IntegrationChanged;

			_onDispose?.Invoke(_identifier);
		}

		/// <summary>
		/// Looks the template up by name only; the configuration's template country plays no part.
		/// </summary>
		private CrmIntegrationTemplate LoadProtocolDefinition(CrmIntegrationConfiguration crmIntegration)
		{
			return _templateRepository.GetByName(crmIntegration.TemplateName);
		}
	}
}
