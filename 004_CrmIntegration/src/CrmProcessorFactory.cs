using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CrmIntegration
{
    /// <summary>
    /// Keeps one processor wrapper per link id and drops an entry when its wrapper disposes itself.
    /// </summary>
    internal class CrmProcessorFactory : IDisposable , ICrmProcessorFactory
    {
        private readonly CrmProcessorWrapperFactory _crmProcessorWrapperFactory;

        public CrmProcessorFactory(CrmProcessorWrapperFactory crmProcessorWrapperFactory)
        {
            _crmProcessorWrapperFactory = crmProcessorWrapperFactory;
        }
        
        private readonly ConcurrentDictionary<string, ICrmProcessorWrapper> _wrappers 
            = new ConcurrentDictionary<string, ICrmProcessorWrapper>();

        public ICrmProcessorWrapper Get(CrmIntegrationConfiguration crmIntegration)
        {
            return Get(crmIntegration.Identifier);
        }

        public ICrmProcessorWrapper Get(string crmIntegrationId)
        {
            // The value factory can run more than once under contention, but only one wrapper is
            // stored per id; one built and not stored is disposed.
            ICrmProcessorWrapper created = null;
            var entries = (ICollection<KeyValuePair<string, ICrmProcessorWrapper>>)_wrappers;
            var wrapper = _wrappers.GetOrAdd(crmIntegrationId, id =>
            {
                return created = _crmProcessorWrapperFactory(id, (i) =>
                {
                    // Called back by the wrapper on disposal, so a later Get builds a fresh
                    // wrapper. Only that wrapper's own entry is dropped.
                    entries.Remove(new KeyValuePair<string, ICrmProcessorWrapper>(i, created));
                });
            });

            if (created != null && created != wrapper)
                (created as IDisposable)?.Dispose();
            // A wrapper whose link or template was missing disposed itself before it was stored.
            else if (wrapper.Processor == null)
                entries.Remove(new KeyValuePair<string, ICrmProcessorWrapper>(crmIntegrationId, wrapper));
            return wrapper;
        }

        public void Dispose()
        {
            foreach (var wrapper in _wrappers.Values)
            {
                (wrapper as IDisposable)?.Dispose();
            }
        }
        
        public ICrmProcessorWrapper Default => Get(CrmProcessorFactoryConst.DefaultIdentifier);
    }
}
