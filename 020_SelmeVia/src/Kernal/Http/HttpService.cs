using System.Net;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Http
{
    /// <summary>
    /// The router of the local HTTP service: HttpServiceCOM hands it each request's path.
    /// </summary>
    [ComVisible(false)]
    public class HttpService
    {
        public delegate string ProcessPathRequestDel(HttpListenerContext objContext, string MessagePath);

        public static readonly HttpService Instance = new HttpService();

        public static readonly ConfigHandler objConfigHandler = new ConfigHandler();

        /// <summary>
        /// The port that the running listener was started on.
        /// </summary>
        public static int currentListenerPort;

        /// <summary>
        /// The JSON answer of a path; null for a path this service does not serve, which the
        /// listener reports as an error.
        /// </summary>
        public string ProcessPathRequest(HttpListenerContext objContext, string MessagePath)
        {
            return null;
        }

        /// <summary>
        /// How the service is hosted: "WEB" (an HTTP listener) or "COM".
        /// </summary>
        public class ConfigHandler
        {
            public string SoftwareHostType = "WEB";
        }
    }
}
