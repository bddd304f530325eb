/*
 * Contract for listing, finding, saving and deleting CRM templates by name; CrmTemplateProvider
 * implements it over a folder of XML files.
 */
using System.Collections.Generic;

namespace CrmIntegration
{
    public interface ICrmTemplateProvider
    {
        List<CrmIntegrationTemplate> GetAll();
        CrmIntegrationTemplate GetByCountryAndName(string country, string name);
        CrmIntegrationTemplate GetByName(string name);
        void Save(CrmIntegrationTemplate template);
        bool Delete(string name);
    }
}
