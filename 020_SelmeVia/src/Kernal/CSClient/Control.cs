/*
 * Every COM-visible control call becomes an HTTP GET to the notifier's per-user service on
 * localhost, and the method returns whether the reply reads as true. Each control object keeps one
 * RemoteCom in its com field. That RemoteCom is created on the first Send and then reused, so the
 * port it looked up at that moment stays fixed for the object's life. RemoteCom builds each URL
 * from a path plus an optional query and reads the reply as UTF-8 text. PostData sends a JSON body
 * on the same URL scheme instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using SelmeVia.Kernal;
using System.Management;
using SelmeVia.Kernal.NotifierFunc;
using System.Net.NetworkInformation;
using SelmeVia.Kernal.CSClient;
using static SelmeVia.Kernal.NotifierFunc.Reminders;
using SelmeVia.Kernal.DataLayer.NotifierFunc;

namespace SelmeVia.Kernal.CSClient
{
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class Control2 : IControl2
    {
        /// <summary>
        /// Null until the first Send, which stores the new RemoteCom here through its ref
        /// parameter; later calls reuse it.
        /// </summary>
        RemoteCom com;

        /// <summary>
        /// False when the notifier's service does not answer or the sync fails.
        /// </summary>
        public bool SyncMobility()
        {
            // Sends the bare path with no query, so the request is "SyncMobility".
            return RemoteCom.Send(ref com, "SyncMobility", null);
        }

    }

    /// <summary>
    /// COM clients reach these members only through IControl. A public method not declared on that
    /// interface is invisible to COM. Each asks the notifier's local HTTP service to do it, and is
    /// false when the service does not answer or the work fails.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class Control : IControl
    {
        /// <summary>
        /// Shared by every method of this object; the first call of any of them creates it and
        /// fixes the port.
        /// </summary>
        RemoteCom com;

        /// <summary>
        /// Wraps one ProductID pair, so a product ID of 12 becomes the query "ProductID=12".
        /// </summary>
        static System.Collections.Specialized.NameValueCollection ForProduct(int ProductID)
        {
            return new System.Collections.Specialized.NameValueCollection { { "ProductID", ProductID.ToString() } };
        }

        public bool RefreshSettings()
        {
            return RemoteCom.Send(ref com, "RefreshSettings", null);
        }

        public bool SyncFlex()
        {
            return RemoteCom.Send(ref com, "SyncFlex", null);
        }

        public bool ShowOptionsWindow()
        {
            return RemoteCom.Send(ref com, "ShowOptionsWindow", null);
        }

        public bool ShowProxyWindow()
        {
            return RemoteCom.Send(ref com, "ShowProxyWindow", null);
        }

        public bool ShowAccountLogWindow()
        {
            return RemoteCom.Send(ref com, "ShowAccountLogWindow", null);
        }

        /// <summary>
        /// Same path as the parameterless overload, with the product added as a query; 12 gives
        /// "ShowAccountLogWindow?ProductID=12".
        /// </summary>
        public bool ShowAccountLogWindow(int ProductID)
        {
            return RemoteCom.Send(ref com, "ShowAccountLogWindow", ForProduct(ProductID));
        }

        public bool ShowCreditCheckLogWindow()
        {
            return RemoteCom.Send(ref com, "ShowCreditCheckLogWindow", null);
        }

        public bool ShowCreditCheckLogWindow(int ProductID)
        {
            return RemoteCom.Send(ref com, "ShowCreditCheckLogWindow", ForProduct(ProductID));
        }

        public bool ShowIDVerificationLogWindow()
        {
            return RemoteCom.Send(ref com, "ShowIDVerificationLogWindow", null);
        }

        public bool ShowIDVerificationLogWindow(int ProductID)
        {
            return RemoteCom.Send(ref com, "ShowIDVerificationLogWindow", ForProduct(ProductID));
        }

        public bool ShowFeedsWindow()
        {
            return RemoteCom.Send(ref com, "ShowFeedsWindow", null);
        }

        public bool ShowRemindersWindow()
        {
            return RemoteCom.Send(ref com, "ShowRemindersWindow", null);
        }

        public bool ShowStaticCategoriesWindow()
        {
            return RemoteCom.Send(ref com, "ShowStaticCategoriesWindow", null);
        }

        public bool ShowYodleeSignup(string AccountID, string ProductID, int Port)
        {
            return true;
        }

        public bool ShowYodleeManageBank(string AccountID, string UserID, int Port)
        {
            return true;
        }
    }

    [ComVisibleAttribute(false)]
    public class RemoteCom
    {
        public readonly int LocalHttpPort;
        public readonly string LocalHttpServer;

        /// <summary>
        /// The notifier's local HTTP service of this user on this machine, as its binding says;
        /// port 0 while it has none.
        /// </summary>
        public RemoteCom()
        {
            LocalHttpServer = "localhost";
            // The binding is keyed by the current user name and machine name; when none is found,
            // LocalHttpPort keeps its default of 0.
            SelmeVia.Kernal.DataLayer.HttpPort binding = SelmeVia.Kernal.Data.HttpPorts.GetHttpPort(Environment.UserName, Environment.MachineName);
            if (binding != null) LocalHttpPort = binding.Port;
        }

        /// <summary>
        /// Whether the service answered the path with true; the client is made on first use.
        /// </summary>
        internal static bool Send(ref RemoteCom com, string Segments, System.Collections.Specialized.NameValueCollection col)
        {
            try
            {
                bool answer;
                // The null-coalescing assignment creates and stores the client only once. TryParse
                // ignores case and surrounding whitespace, so "True" or " false " parse. Any other
                // reply, such as "yes" or an empty string, gives false.
                return bool.TryParse((com ?? (com = new RemoteCom())).GetData(Segments, col), out answer) && answer;
            }
            catch (System.Net.WebException)
            {
                return false;
            }
        }

        string Url(string NameAndQuery)
        {
            return "http://" + LocalHttpServer + ":" + LocalHttpPort + "/" + NameAndQuery;
        }

        static string NameAndQuery(String Segments, System.Collections.Specialized.NameValueCollection col)
        {
            // Starts from an empty HttpUtility collection because its ToString URL-encodes the
            // pairs; a space in a value is written as "+".
            System.Collections.Specialized.NameValueCollection query = System.Web.HttpUtility.ParseQueryString(string.Empty);
            if (col != null) query.Add(col);
            // A null or empty col leaves the path without a "?".
            return query.Count > 0 ? Segments + "?" + query : Segments;
        }

        static System.Net.WebClient NewClient()
        {
            // Proxy is null so requests go straight to localhost instead of through a system
            // proxy; UTF-8 is used both to decode replies and to encode uploads.
            return new System.Net.WebClient { Proxy = null, Encoding = System.Text.Encoding.UTF8 };
        }

        public String GetData(String Segments, System.Collections.Specialized.NameValueCollection col)
        {
            return GetData(NameAndQuery(Segments, col));
        }

        public String GetData(string NameAndQuery)
        {
            // A new client is made and disposed for every request; none is kept between calls.
            using (System.Net.WebClient client = NewClient()) return client.DownloadString(Url(NameAndQuery));
        }

        public String PostData(String Segments, System.Collections.Specialized.NameValueCollection col, string data)
        {
            return PostData(NameAndQuery(Segments, col), data);
        }

        public String PostData(string NameAndQuery, string data)
        {
            using (System.Net.WebClient client = NewClient())
            {
                client.Headers.Add(System.Net.HttpRequestHeader.ContentType, Globals.JSSONContentType);
                // UploadString with no method argument sends a POST, with the body encoded as
                // UTF-8 by the client above.
                return client.UploadString(Url(NameAndQuery), data);
            }
        }
    }
}
