using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CrmIntegration
{
    public static class CrmTemplateFuncs
    {
        private static XmlSerializer _serializer = new XmlSerializer(typeof(CrmIntegrationTemplate));
        
        public static CrmIntegrationTemplate Read(Stream stream)
        {
            return (CrmIntegrationTemplate)_serializer.Deserialize(stream);
        }
        
        public static void Write(Stream stream, CrmIntegrationTemplate template)
        {
            _serializer.Serialize(stream, template);
        }
        
        /// <summary>
        /// If configuration doesn't contain any value for a given parameter for current CRM, we set it here to some predefined state, 
        /// configuration window will help user to choose meaningful values
        /// Configuration window has the responsibility to store these values, here we just use them in case that configuration
        /// doesn't exist
        /// </summary>
        public static void SyncConfigurationWithTemplate(CrmIntegrationConfiguration dest, CrmIntegrationTemplate src)
        {
            dest.TemplateName = src.Name;
            dest.TemplateCountry = src.Country;
            foreach (var param in src.Parameters)
            {
                if (!dest.VariableChoices.ContainsKey(param.Name))
                    dest.VariableChoices[param.Name] = param.Default ?? string.Empty;
            }

            var paramSet = new HashSet<string>(src.Parameters.Select(x => x.Name));
            // Keys are copied first, so entries can be removed while looping.
            foreach (var key in dest.VariableChoices.Keys.ToList())
                if (!paramSet.Contains(key))
                    dest.VariableChoices.Remove(key);
        }
    }
}
