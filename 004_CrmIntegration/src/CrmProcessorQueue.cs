namespace CrmIntegration
{
    /// <summary>
    /// Registered as a shared instance for the services; none of them reads a member of it yet.
    /// </summary>
    internal class CrmProcessorQueue
    {
    }
}
