/*
 * Persists each CRM integration configuration as a phone-system parameter named with the CRMINT_
 * prefix and the upper-cased identifier, whose value is the configuration serialised to
 * single-line XML. Save, Find, Remove and GetAll all go through FormatName and the ToXml/FromXml
 * pair. The constructor subscribes to the phone system's update and delete notifications, and any
 * change to a prefixed parameter is re-raised as Updated or Deleted with the parsed configuration;
 * Dispose removes those subscriptions. GetSelected returns the default-identifier configuration
 * only when its template can also be found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GenericUtilsNet;
using TCX.Configuration;

namespace CrmIntegration
{
    internal class CrmIntegrationRepository : ICrmIntegrationRepository, IDisposable
    {
        /// <summary>
        /// Names parameters on write and also filters them in GetAll and in notifications, so
        /// parameters from other features are never parsed.
        /// </summary>
        private const string ParamPrefix = "CRMINT_";
        
        /// <summary>
        /// These element and attribute names define the stored format; renaming any of them leaves
        /// values written earlier unreadable by FromXml.
        /// </summary>
        private const string XmlNode = "CrmIntegration";
        private const string XmlIdAttr = "Id";
        private const string XmlNameAttr = "Name";
        
        private const string XmlTemplateCountryAttr = "TemplateCountry";
        private const string XmlTemplateNameAttr = "TemplateName";
        private const string XmlPhonebookPriorityOptionsAttr = "PhonebookPriorityOptions";
        
        private const string XmlVariablesNode = "Variables";
        private const string XmlVariableNode = "Variable";
        private const string XmlVariableName = "Name";
        private const string XmlVariableValue = "Value";
        
        private const string XmlContactOptionsNode = "ContactOptions";
        private const string XmlForExternalCallsAttr = "ExternalCalls";
        private const string XmlForDidCallsAttr = "DidCalls";
        private const string XmlDidsNode = "Dids";
        private const string XmlDidNode = "Did";
        
        public event EventHandler<CrmIntegrationConfigurationEventArgs> Updated;
        public event EventHandler<CrmIntegrationConfigurationEventArgs> Deleted;
        
        private readonly IPhoneSystem _phoneSystem;
        private readonly ICrmTemplateProvider _crmTemplateProvider;

        public CrmIntegrationRepository(ICrmTemplateProvider crmTemplateProvider, IPhoneSystem phoneSystem)
        {
            _phoneSystem = phoneSystem;
            _phoneSystem.Updated += _phoneSystem_Updated;
            _phoneSystem.Deleted += _phoneSystem_Deleted;
            
            _crmTemplateProvider = crmTemplateProvider;
        }

        public void Dispose()
        {
            _phoneSystem.Updated -= _phoneSystem_Updated;
            _phoneSystem.Deleted -= _phoneSystem_Deleted;
        }

        /// <summary>
        /// Returns null for notifications about other entity types or about parameters without the
        /// prefix; otherwise it parses the parameter's value. The cast assumes that PARAMETER
        /// notifications carry a Parameter object.
        /// </summary>
        private CrmIntegrationConfiguration ParseNotificationEvent(NotificationEventArgs e)
        {
            if (e.EntityName != "PARAMETER")
                return null;

            var parameter = (Parameter) e.ConfObject;
            // The check is case-sensitive, which matches names built by FormatName because it
            // upper-cases only the id part.
            if (!parameter.Name.StartsWith(ParamPrefix))
                return null;

            return FromXml(parameter.Value);
        }

        /// <summary>
        /// The configuration handed to Deleted subscribers is parsed from the parameter value in
        /// the notification itself, not re-read from the phone system.
        /// </summary>
        private void _phoneSystem_Deleted(object sender, NotificationEventArgs e)
        {
            var deleted = ParseNotificationEvent(e);
            if (deleted != null)
                Deleted?.Invoke(this, new CrmIntegrationConfigurationEventArgs(deleted));
        }

        private void _phoneSystem_Updated(object sender, NotificationEventArgs e)
        {
            var updated = ParseNotificationEvent(e);
            if (updated != null)
                Updated?.Invoke(this, new CrmIntegrationConfigurationEventArgs(updated));
        }

        /// <summary>
        /// Produces one CrmIntegration element carrying Id, TemplateCountry, TemplateName and
        /// PhonebookPriorityOptions attributes, with a Variables child and a ContactOptions child.
        /// XAttribute rejects null values, so a null template name, template country or variable
        /// value makes this method throw.
        /// </summary>
        public string ToXml(CrmIntegrationConfiguration crmIntegration)
        {
            var xDoc = new XDocument();

            var root = new XElement(XmlNode);
            xDoc.Add(root);
            root.Add(new XAttribute(XmlIdAttr, crmIntegration.Identifier));
            root.Add(new XAttribute(XmlTemplateCountryAttr, crmIntegration.TemplateCountry));
            root.Add(new XAttribute(XmlTemplateNameAttr, crmIntegration.TemplateName));
            // The enum is stored as its integer value, which FromXml casts back the same way.
            root.Add(new XAttribute(XmlPhonebookPriorityOptionsAttr, (int)crmIntegration.PhonebookPriorityOptions));
            root.Add(ToXmlVariables(crmIntegration));
            root.Add(ToXmlContactOptions(crmIntegration));

            // DisableFormatting keeps the whole document on one line with no indentation.
            return xDoc.ToString(SaveOptions.DisableFormatting);
        }

        private XElement ToXmlVariables(CrmIntegrationConfiguration crmIntegration)
        {
            var xVariables = new XElement(XmlVariablesNode);
            foreach (var pair in crmIntegration.VariableChoices)
            {
                var xVariable = new XElement(XmlVariableNode);
                xVariable.Add(new XAttribute(XmlVariableName, pair.Key));
                xVariable.Add(new XAttribute(XmlVariableValue, pair.Value));
                xVariables.Add(xVariable);
            }
            return xVariables;
        }

        private XElement ToXmlContactOptions(CrmIntegrationConfiguration crmIntegration)
        {
            var options = crmIntegration.QueryCrmForContactsOptions;
            var xOptions = new XElement(XmlContactOptionsNode);

            // bool.ToString writes "True" or "False", which bool.Parse in FromXmlContactOptions
            // accepts.
            xOptions.Add(new XAttribute(XmlForExternalCallsAttr, options.ForExternalCalls.ToString()));
            xOptions.Add(new XAttribute(XmlForDidCallsAttr, options.ForDidCalls.ToString()));

            var xDids = new XElement(XmlDidsNode);
            foreach (var did in options.Dids)
            {
                var xDid = new XElement(XmlDidNode);
                xDid.Value = did;
                xDids.Add(xDid);    
            }
            
            xOptions.Add(xDids);
            return xOptions;
        }

        /// <summary>
        /// XDocument.Parse throws on malformed XML, so one bad parameter value makes Find, GetAll
        /// or a notification handler throw.
        /// </summary>
        private CrmIntegrationConfiguration FromXml(string xml)
        {
            var xRoot = XDocument.Parse(xml).Root;
            if (xRoot != null)
            {
                var crmIntegrationConfiguration = new CrmIntegrationConfiguration(xRoot.GetAttribute(XmlIdAttr));
                crmIntegrationConfiguration.TemplateCountry = xRoot.GetAttribute(XmlTemplateCountryAttr);
                crmIntegrationConfiguration.TemplateName = xRoot.GetAttribute(XmlTemplateNameAttr);
                // int.Parse throws when the attribute text isn't an integer.
                crmIntegrationConfiguration.PhonebookPriorityOptions = (PhonebookPriorityOptions) int.Parse(xRoot.GetAttribute(XmlPhonebookPriorityOptionsAttr));
                crmIntegrationConfiguration.VariableChoices = FromXmlVariables(xRoot);
                // Fills the options object the new configuration already owns; when there is no
                // ContactOptions element, the defaults stay (both flags true, no DIDs).
                FromXmlContactOptions(xRoot, ref crmIntegrationConfiguration);
                return crmIntegrationConfiguration;
            }
            return new CrmIntegrationConfiguration();
        }

        /// <summary>
        /// Builds the dictionary from each Variable element's Name and Value; Dictionary.Add throws
        /// ArgumentException if two elements share a name.
        /// </summary>
        private Dictionary<string, string> FromXmlVariables(XElement root)
        {
            var parameters = new Dictionary<string, string>();
            var xVariables = root.SelectNodes(XmlVariablesNode, XmlVariableNode);
            
            foreach (var xVariable in xVariables)
            {
                parameters.Add(
                    xVariable.GetAttribute(XmlVariableName),
                    xVariable.GetAttribute(XmlVariableValue));
            }

            return parameters;
        }

        private void FromXmlContactOptions(XElement root, ref CrmIntegrationConfiguration crmIntegration)
        {
            var xContactOptions = root.SelectSingleNode(XmlContactOptionsNode);
            if (xContactOptions == null)
                return;

            var options = crmIntegration.QueryCrmForContactsOptions;
            
            // Both attributes must be present and hold boolean text whenever ContactOptions
            // exists, or parsing throws.
            options.ForExternalCalls = bool.Parse(xContactOptions.GetAttribute(XmlForExternalCallsAttr));
            options.ForDidCalls = bool.Parse(xContactOptions.GetAttribute(XmlForDidCallsAttr));
            
            var xDids = xContactOptions.SelectNodes(XmlDidsNode, XmlDidNode);
            if(xDids != null)
                foreach (var xDid in xDids)
                {
                    // DIDs are appended to the list, which is still empty for a configuration
                    // FromXml has just created.
                    options.Dids.Add(xDid.Value);
                }
        }
        
        /// <summary>
        /// The parameter values are copied into an array up front, but each one is parsed only as
        /// the caller enumerates, so a malformed value throws at that point in the loop.
        /// </summary>
        public IEnumerable<CrmIntegrationConfiguration> GetAll()
        {
            string[] parameters = _phoneSystem
                .GetParameters()
                .Where(parameter => parameter.Name.StartsWith(ParamPrefix))
				.Select(p => p.Value).ToArray();

            foreach (var p in parameters)
            {
                yield return FromXml(p);
            }
        }

        /// <summary>
        /// Returns null both when the default configuration is missing and when the template it
        /// names can't be found.
        /// </summary>
        public CrmIntegrationConfiguration GetSelected()
        {
            var integration = Find(CrmProcessorFactoryConst.DefaultIdentifier);
            if (integration == null)
            {
                return null;
            }
            
            var template = _crmTemplateProvider.GetByName(integration.TemplateName);
            if (template == null)
            {
                return null;
            }

            return integration;
        }

        /// <summary>
        /// For example, id "abc" becomes "CRMINT_ABC", so ids that differ only in case map to the
        /// same parameter.
        /// </summary>
        private string FormatName(string id)
        {
            return $"{ParamPrefix}{id.ToUpper()}";
        }

        /// <summary>
        /// A null or empty parameter value counts as not found and is never parsed.
        /// </summary>
        public CrmIntegrationConfiguration Find(string id)
        {
            var value = _phoneSystem.GetParameterValue(FormatName(id));
            
            if (string.IsNullOrEmpty(value))
                return null;

            return FromXml(value);
        }

        public bool Remove(CrmIntegrationConfiguration crmIntegration)
        {
            return Remove(crmIntegration.Identifier);
        }
        
        public bool Remove(string id)
        {
            // Returns the phone system's result for deleting the prefixed, upper-cased name.
            return _phoneSystem.DeleteParameter(FormatName(id), null);
        }
        
        public void Save(CrmIntegrationConfiguration crmIntegration)
        {
            // Writes the full XML under the configuration's name, replacing any earlier value.
            _phoneSystem.SetParameter(FormatName(crmIntegration.Identifier), ToXml(crmIntegration));
        }
    }
}
