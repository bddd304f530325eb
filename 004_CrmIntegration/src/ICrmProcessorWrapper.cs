/*
 * A wrapper ties a processor to its configuration and template; the delegate builds an options
 * storage for one configuration.
 */
namespace CrmIntegration
{
    public interface ICrmProcessorWrapper
    {
        ICrmProcessor Processor { get; }
        CrmIntegrationConfiguration Configuration { get; }
        CrmIntegrationTemplate Template { get; }
    }

    public delegate IOptionsStorage CrmIntegrationOptionsStorageFactory(CrmIntegrationConfiguration crmIntegration);
}
