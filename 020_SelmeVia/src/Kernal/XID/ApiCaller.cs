/*
 * Wraps two one-shot HTTP calls made with WebClient. CallApiPost serialises PostData to a UTF-8
 * JSON body and sends it with an x-api-key header. CallApiGet downloads a URL with no extra
 * headers. Both first append any query values to endUrlPath and then join it to ServerURL. A
 * WebException in either call is written to debug output by ShowWebExceptionMessage and becomes a
 * null result, so callers must treat null as failure.
 */
using Newtonsoft.Json;
using SelmeVia.Kernal.Data.EFCore;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;

namespace SelmeVia.Kernal.XID
{
        [ComVisible(false)]
    public class ApiCaller
    {
        public static byte[] CallApiPost(string ServerURL, string endUrlPath, string SKey, object PostData, NameValueCollection queryValues)
        {
            byte[] bytes = null;
            try
            {
                // ParseQueryString(string.Empty) gives an empty, writable collection whose
                // ToString URL-encodes the pairs; for example {a=1, b="x y"} becomes "a=1&b=x+y".
                NameValueCollection query = HttpUtility.ParseQueryString(string.Empty);
                if (queryValues != null)
                    query.Add(queryValues);
                // A "?" is added whenever there is at least one pair, so endUrlPath is expected to
                // arrive without a query of its own; with no pairs the path is left as it is.
                if (query.Count > 0) endUrlPath += "?" + query.ToString();

                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("x-api-key", SKey);
                    client.Headers.Add(HttpRequestHeader.Accept, "application/json");
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");

                    byte[] content = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(PostData));
                    // The raw response bytes are returned undecoded; only WebException is caught,
                    // so failures such as a JSON serialisation error propagate to the caller.
                    bytes = client.UploadData(ServerURL + endUrlPath, "POST", content);
                }
            }
            catch (WebException we)
            {
                ShowWebExceptionMessage(we);
            }

            return bytes;
        }

        public static byte[] CallApiGet(string ServerURL, string endUrlPath, NameValueCollection queryValues)
        {
            byte[] bytes = null;
            try
            {
                NameValueCollection query = HttpUtility.ParseQueryString(string.Empty);
                if (queryValues != null)
                    query.Add(queryValues);
                if (query.Count > 0) endUrlPath += "?" + query.ToString();

                using (WebClient client = new WebClient())
                {
                    // Unlike the POST, no API key or content headers are set for the GET request.
                    bytes = client.DownloadData(ServerURL + endUrlPath);
                }
            }
            catch (WebException we)
            {
                ShowWebExceptionMessage(we);
            }

            return bytes;
        }

        private static void ShowWebExceptionMessage(WebException wex)
        {
            var res = wex.Response as HttpWebResponse;
            // For an HTTP error the server's status description is logged; for a transport failure
            // with no response, the WebExceptionStatus name is logged instead.
            Debug.Print("Invalid URL passed - redirected to Status: " + (res != null ? res.StatusDescription : wex.Status.ToString()));
        }
    }
}
