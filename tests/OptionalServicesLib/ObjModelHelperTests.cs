/*
 * Checks that connecting to the object model waits until the shared application configuration
 * holds a phone system, then returns that same instance.
 */
using System.Threading.Tasks;
using ExtensionUtils;
using OptionalServicesLib;
using TCX.Configuration;
using Xunit;

namespace Tests.OptionalServicesLib
{
    public class ObjModelHelperTests
    {
        [Fact]
        public async Task WaitsUntilApplicationConfigurationHasThePhoneSystem()
        {
            // The configuration is a shared instance, so it is cleared first to make the wait
            // start from an empty state.
            ApplicationConfiguration.Instance.PhoneSystemRoot = null;
            var connecting = ObjModelHelper.InitializeObjectModelConnectionAsync();
            // Still pending after 300 ms shows the call keeps waiting while the root is null.
            await Task.Delay(300);
            Assert.False(connecting.IsCompleted);

            var root = new PhoneSystem();
            ApplicationConfiguration.Instance.PhoneSystemRoot = root;

            Assert.Same(root, await connecting);
        }
    }
}
