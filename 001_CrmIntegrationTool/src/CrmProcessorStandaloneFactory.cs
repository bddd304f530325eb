/*
 * Builds one Autofac container that combines the HttpClient factory registrations with
 * CrmIntegrationModule, then hands out processors through the factory delegate resolved from it.
 * The container lives as long as this object, and disposing the factory disposes the container and
 * whatever it owns.
 */
using Autofac;
using Autofac.Extensions.DependencyInjection;
using CrmIntegration;
using CrmIntegration.Autofac;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace CrmIntegrationTool
{
    internal class CrmProcessorStandaloneFactory : IDisposable
    {
        private readonly IContainer _container;

        private readonly CrmProcessorFactoryDelegate _crmProcessorFactoryDelegate;

        public CrmProcessorStandaloneFactory()
        {
            IServiceCollection services = new ServiceCollection();
            services.AddHttpClient();

            var builder = new ContainerBuilder();
            // Populate copies the service-collection registrations into Autofac, so components
            // from the module can receive the HttpClient factory added above.
            builder.Populate(services);
            builder.RegisterModule<CrmIntegrationModule>();
            _container = builder.Build();

            _crmProcessorFactoryDelegate = _container.Resolve<CrmProcessorFactoryDelegate>();
        }

        public ICrmProcessor CreateCrmProcessor(CrmIntegrationTemplate template, IOptionsStorage options)
        {
            return _crmProcessorFactoryDelegate(template, options);
        }

        public void Dispose()
        {
            _container.Dispose();
        }
    }
}
