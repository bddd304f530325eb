/*
 * Starts and stops a fixed list of optional services one at a time, awaiting each before the next
 * and passing every one the same license callback. Both passes run in list order, and a service
 * that throws is logged and skipped so the others still run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LoggerNet;

namespace OptionalServicesLib
{
    public class CompositeOptionalService : IOptionalService
    {
        private readonly IList<IOptionalService> _services;

        public CompositeOptionalService(IEnumerable<IOptionalService> list)
        {
            // Copies the elements, so later changes to the passed sequence don't alter this list.
            _services = new List<IOptionalService>(list);
        }

        public async Task Start(Func<TCXLicenseWrapper.License> license)
        {
            foreach (var service in _services)
            {
                try
                {
                    Log.Info($"{service} starting");
                    await service.Start(license);
                    Log.Info($"{service} started");
                }
                catch (Exception e)
                {
                    Log.Exception(e);
                }
            }
        }

        public async Task Stop()
        {
            foreach (var service in _services)
            {
                try
                {
                    Log.Info($"{service} stopping");
                    await service.Stop();
                    Log.Info($"{service} stopped");
                }
                catch (Exception e)
                {
                    Log.Exception(e);
                }
            }
        }
    }
}
