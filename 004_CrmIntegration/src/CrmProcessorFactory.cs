using System;
using System.Collections.Concurrent;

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
            // stored per id.
            return _wrappers.GetOrAdd(crmIntegrationId, id =>
            {
                return _crmProcessorWrapperFactory(id, (i) =>
                {
                    // Called back by the wrapper on disposal, so a later Get builds a fresh
                    // wrapper.
                    _wrappers.TryRemove(i, out var tmp);
                });
            });
        }

        public void Dispose()
        {
            foreach (var wrapper in _wrappers.Values)
            {
                (wrapper as IDisposable)?.Dispose();
            }
        }
        
        public ICrmProcessorWrapper Default => Get("DEFAULT");
    }
}
