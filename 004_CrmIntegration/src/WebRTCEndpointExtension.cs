/*
 * Holds one process-wide extension number in a lazily created singleton. Creating the instance and
 * every read or write of the number all go through the same lock.
 */
namespace CrmIntegration
{
    public sealed class WebRTCEndpointExtension
    {
        private static WebRTCEndpointExtension instance = null;
        private static readonly object padlock = new object();
        
        private string extension;
        
        public string ExtensionNumber
        {
            get
            {
                lock (padlock)
                {
                    return extension;
                }
            }
            set
            {
                lock (padlock)
                {
                    extension = value;
                }
            }
        }

        /// <summary>
        /// With no access modifier the constructor is private, so Instance is the only way to
        /// obtain the object.
        /// </summary>
        WebRTCEndpointExtension()
        {
        }

        public static WebRTCEndpointExtension Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new WebRTCEndpointExtension();
                    }
                    return instance;
                }
            }
        }
    }
}
