/*
 * Waits for the configuration singleton to expose its phone system root, polling once a second on
 * a thread-pool task, and returns the root once it is non-null.
 */
using System;
using System.Threading.Tasks;
using ExtensionUtils;
using TCX.Configuration;

namespace OptionalServicesLib
{
    public static class ObjModelHelper
    {
        private const int RECONNECT_COUNT = 30;
        private const int RECONNECT_DELAY = 1000;

        public static Task<IPhoneSystem> InitializeObjectModelConnectionAsync()
        {
            return Task.Run(() =>
            {
                int reconnectCount = 0;
                IPhoneSystem phoneSystemRoot;

                // Usually we have to wait for the connection to ConfigServer.
                while (true)
                {
                    try
                    {
                        if (ApplicationConfiguration.Instance?.PhoneSystemRoot != null)
                        {
                            phoneSystemRoot = ApplicationConfiguration.Instance.PhoneSystemRoot;
                            break;
                        }
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine(reconnectCount + " attempt: Cannot connect to ConfigServer. Exception: " + e);
                        // Only failing checks count toward the limit: an exception is rethrown
                        // once reconnectCount reaches 30, at about the 31st attempt, while a null
                        // root with no exception keeps polling without end.
                        if (reconnectCount >= RECONNECT_COUNT)
                        {
                            throw e;   
                        }
                    }

                    // The blocking wait runs on the pool thread started by Task.Run, not on the
                    // caller's thread.
                    Task.Delay(RECONNECT_DELAY).Wait();
                    reconnectCount++;
                }

                return phoneSystemRoot;
            });
        }
    }
}
