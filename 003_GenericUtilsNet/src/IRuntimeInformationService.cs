/*
 * Exposes the OS platform check and the OS and process CPU architectures behind an interface.
 */
using System.Runtime.InteropServices;

namespace GenericUtilsNet
{
    public interface IRuntimeInformationService
    {
        bool IsOSPlatform(OSPlatform osPlatform);
        Architecture OSArchitecture { get; }
        Architecture ProcessArchitecture { get; }
    }
}
