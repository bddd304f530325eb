/*
 * Contract for a service that is started with a license callback and later stopped.
 */
using System;
using System.Threading.Tasks;

namespace OptionalServicesLib
{
    public interface IOptionalService
    {
        Task Start(Func<TCXLicenseWrapper.License> license);
        Task Stop();
    }
}
