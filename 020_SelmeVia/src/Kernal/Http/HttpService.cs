using System.Collections.Specialized;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using Newtonsoft.Json;
using SelmeVia.Kernal.NotifierFunc;

namespace SelmeVia.Kernal.Http
{
    /// <summary>
    /// The router of the local HTTP service: HttpServiceCOM hands it each request's path. The paths
    /// are those that CSClient.Control, Control2 and Notifier send through RemoteCom.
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
        /// The host's window thread, where the windows that the service opens are shown; null
        /// when the host has none, and each window gets a thread of its own.
        /// </summary>
        public static SynchronizationContext uiContext;

        /// <summary>
        /// The JSON answer of a path (true once done; a window is opened and left to the user);
        /// null for a path this service does not serve, which the listener reports as an error.
        /// </summary>
        public string ProcessPathRequest(HttpListenerContext objContext, string MessagePath)
        {
            NameValueCollection query = objContext == null ? new NameValueCollection() : objContext.Request.QueryString;
            int productID;
            bool forProduct = int.TryParse(query["ProductID"], out productID);
            NetCashLogs logs = new NetCashLogs();
            object rows;
            switch ((MessagePath ?? "").Trim('/'))
            {
                case "IsRunningInstance":
                case "Exit":
                    break;
                case "RefreshSettings":
                    Settings.RefreshCurrentSettings();
                    break;
                case "SyncFlex":
                    new Communication().SyncFlex();
                    break;
                case "SyncMobility":
                    new Communication().SyncMobility(false);
                    break;
                case "ShowOptionsWindow":
                    ShowWindow(() => new Settings().ShowOptionsWindow());
                    break;
                case "ShowProxyWindow":
                    ShowWindow(() => new SettingsWindow("Proxy", SettingsWindow.ProxyFields).ShowDialog());
                    break;
                case "ShowAccountLogWindow":
                    rows = forProduct ? logs.GetAllAccountsLogsForProduct(productID) : logs.GetAllAccountsLogs();
                    ShowWindow(() => new GridWindow("Account verification log", rows).ShowDialog());
                    break;
                case "ShowCreditCheckLogWindow":
                    rows = forProduct ? logs.GetAllCreditDataLogsForProduct(productID) : logs.GetAllCreditDataLogs();
                    ShowWindow(() => new GridWindow("Credit check log", rows).ShowDialog());
                    break;
                case "ShowIDVerificationLogWindow":
                    rows = forProduct ? logs.GetAllIDVerDataLogsForProduct(productID) : logs.GetAllIDVerDataLogs();
                    ShowWindow(() => new GridWindow("ID verification log", rows).ShowDialog());
                    break;
                case "ShowFeedsWindow":
                    ShowWindow(() => new Feeds().ShowFeedsWindow());
                    break;
                case "ShowRemindersWindow":
                    ShowWindow(() => new NotifierFunc.Reminders().ShowRemindersWindow());
                    break;
                case "ShowStaticCategoriesWindow":
                    ShowWindow(() => new NotifierFunc.Reminders().ShowStaticCategoriesWindow());
                    break;
                default:
                    return null;
            }
            return JsonConvert.SerializeObject(true);
        }

        static void ShowWindow(ThreadStart show)
        {
            if (uiContext != null)
            {
                uiContext.Post(delegate { show(); }, null);
                return;
            }
            Thread thread = new Thread(show);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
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
