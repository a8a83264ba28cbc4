using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace SelmeVia.Kernal.NotifierFunc
{
    /// <summary>
    /// The server calls of the serial registration: the auth code service always refuses; product
    /// updates are queued and sent by RetryProcess, which keeps the ones that fail for the next pass.
    /// </summary>
    public partial class SerialRegistration
    {
        static readonly List<KeyValuePair<string, object>> pendingCalls = new List<KeyValuePair<string, object>>();

        static OrderedTable GetCodeInfo(string WhereKey, string WhereValue, string SerialNo, string AccessCode)
        {
            throw new UnauthorizedAccessException("The auth code service refused the request.");
        }

        static OrderedTable GetCodeInfoByWhere(string WhereKeys, string WhereValues)
        {
            throw new UnauthorizedAccessException("The auth code service refused the request.");
        }

        /// <summary>
        /// Queues a product update for the server's action of that name.
        /// </summary>
        internal static void CallUpdateProduct(string Action, int ProductID, DateTime MaxSyncDateCreated)
        {
            lock (pendingCalls) pendingCalls.Add(new KeyValuePair<string, object>(Action, new { ProductID, MaxSyncDateCreated }));
        }

        /// <summary>
        /// Posts each queued call to the server's REST address; a call that fails stays queued.
        /// </summary>
        internal static void RetryProcess()
        {
            lock (pendingCalls)
            {
                foreach (KeyValuePair<string, object> call in pendingCalls.ToArray())
                {
                    try
                    {
                        using (WebClient client = Communication.CreateNewWebClient())
                        {
                            client.Headers.Add(HttpRequestHeader.ContentType, Globals.JSSONContentType);
                            client.UploadString(Globals.ServerRestUrl + call.Key, JsonConvert.SerializeObject(call.Value));
                        }
                        pendingCalls.Remove(call);
                    }
                    catch (WebException) { }
                }
            }
        }
    }

    public partial class SysProducts
    {
        static void RetryProcess()
        {
            SerialRegistration.RetryProcess();
        }
    }
}
