/*
 * Sets up the Autofac container for the CRM integration: the phone system root, the HTTP client
 * providers, the processor with its storage and template services, and the optional services with
 * their chain factory and queue. Registrations without a lifetime call get a new instance on each
 * resolve, while those marked SingleInstance are shared for the container's life.
 */
using Autofac;
using OptionalServicesLib;
using TCX.Configuration;

namespace CrmIntegration.Autofac
{
    public class CrmIntegrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The lambda reads PhoneSystem.Root when IPhoneSystem is first resolved, and
            // SingleInstance keeps that object for every later request.
            builder.Register(x => PhoneSystem.Root).As<IPhoneSystem>().SingleInstance();

            builder.RegisterType<BasicAuthHttpClientProvider>();
            builder.RegisterType<NoAuthHttpClientProvider>();
            builder.RegisterType<ScenarioAuthHttpClientProvider>();
            builder.RegisterType<HttpClientProviderFactory>();

            builder.RegisterType<CrmProcessor>().As<ICrmProcessor>();
            builder.RegisterType<SqlClientFactory>().As<ISQLClientFactory>();
            builder.RegisterType<NoSqlClientFactory>().As<INoSQLClientFactory>();
            builder.RegisterType<CrmIntegrationOptionsStorage>().As<IOptionsStorage>();
            // ExternallyOwned means the container never disposes wrapper instances, so whoever
            // resolves one must end its life.
            builder.RegisterType<CrmProcessorWrapper>().As<ICrmProcessorWrapper>().ExternallyOwned();
            builder.RegisterType<CrmTemplateProvider>().As<ICrmTemplateProvider>().SingleInstance();
            builder.RegisterType<CrmIntegrationRepository>().As<ICrmIntegrationRepository>().SingleInstance();
            builder.RegisterType<CrmProcessorFactory>().As<ICrmProcessorFactory>().SingleInstance();

            // Three types share the IOptionalService service: resolving
            // IEnumerable<IOptionalService> yields all three, while a single resolve gets the last
            // registered.
            builder.RegisterType<NumberProcessorService>().As<IOptionalService>().SingleInstance();
            builder.RegisterType<CallJournalingService>().As<IOptionalService>().SingleInstance();
            builder.RegisterType<ChatJournalingService>().As<IOptionalService>().SingleInstance();
            builder.RegisterType<ProcessorChainFactory>().SingleInstance();
            builder.RegisterType<CrmProcessorQueue>().SingleInstance();
        }
    }
}
