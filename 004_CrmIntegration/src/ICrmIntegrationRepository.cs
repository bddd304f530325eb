/*
 * Contract for storing CRM integration configurations, with Updated and Deleted events. The module
 * registers its implementation as one shared instance, so every subscriber attaches to the same
 * object.
 */
using System;
using System.Collections.Generic;

namespace CrmIntegration
{ 
    public interface ICrmIntegrationRepository
    {
        IEnumerable<CrmIntegrationConfiguration> GetAll();
        CrmIntegrationConfiguration Find(string id);
        bool Remove(CrmIntegrationConfiguration crmIntegration);
        void Save(CrmIntegrationConfiguration crmIntegration);
        CrmIntegrationConfiguration GetSelected();
        event EventHandler<CrmIntegrationConfigurationEventArgs> Updated;
        event EventHandler<CrmIntegrationConfigurationEventArgs> Deleted;
    }
}
