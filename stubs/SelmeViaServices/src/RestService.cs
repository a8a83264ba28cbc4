// Stand-in for the REST actions of SelmeVia's services (under api/): text messages and their
// status, the surveys and XID records that are sent (counted by kind, read back at "Received"), the
// commands and upgrade paths it was seeded with, the live reminders since a date, and product sync
// dates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelmeViaServices
{
    class RestService
    {
        readonly Seed seed;
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, JObject> messages = new Dictionary<string, JObject>();
        readonly Dictionary<string, int> received = new Dictionary<string, int>();
        readonly object sync = new object();

        public RestService(Seed seed, string prefix)
        {
            this.seed = seed;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Serve(context));
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(HttpListenerContext context)
        {
            int status = 200;
            object answer;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string action = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.IndexOf("/api/") + 5);
                lock (sync) answer = Answer(action, context.Request.QueryString, context.Request.Headers["x-api-key"], body.Length == 0 ? null : JToken.Parse(body));
                if (answer == null) { status = 404; answer = "No action " + action; }
            }
            catch (UnauthorizedAccessException ex) { status = 401; answer = ex.Message; }
            catch (Exception ex) { status = 400; answer = ex.Message; }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        object Answer(string action, System.Collections.Specialized.NameValueCollection query, string apiKey, JToken body)
        {
            switch (action)
            {
                case "UpgradePath":
                    string[] path;
                    return seed.upgradePaths.TryGetValue(query["AppName"] ?? "", out path) ? path : new string[0];
                case "Commands":
                    return seed.commands;
                case "LiveReminders":
                    DateTime since = DateTime.Parse(query["Since"] ?? "0001-01-01", CultureInfo.InvariantCulture);
                    int product = int.Parse(query["ProductID"] ?? "0");
                    List<JObject> reminders = seed.reminders.Where(r => ((int?)r["ProductID"] ?? 0) is int p && (p == 0 || p == product) && (DateTime)r["SyncDateCreated"] > since).ToList();
                    return new { Reminders = reminders, Categories = seed.categories.Where(c => reminders.Any(r => (string)r["CategoryID"] == (string)c["CategoryID"])) };
                case "UpdateSysProduct":
                    return Count(action, 1);
                case "SMS/Send":
                    return body["Messages"].Select(m => Send((JObject)m, (string)body["SerialNo"])).ToList();
                case "SMS/Status":
                    foreach (JObject m in messages.Values.Where(m => (string)m["SerialNo"] == query["SerialNo"] && (string)m["Status"] == "Sent")) m["Status"] = "Delivered";
                    return messages.Values.Where(m => (string)m["SerialNo"] == query["SerialNo"]).ToList();
                case "ApplicationSurvey":
                    return Count(action, body["ApplicationSurvey"].Count());
                case "SalarySurvey":
                case "AppStats":
                case "InstallationSurvey":
                    return Count(action, body is JArray ? body.Count() : 1);
                case "Received":
                    return received;
            }
            if (action.StartsWith("XID/"))
            {
                if (!action.EndsWith("/Confirm")) return Count(action, body.Count());
                if (string.IsNullOrEmpty(apiKey)) throw new UnauthorizedAccessException("No service key.");
                return Count(action, body.Count()) > 0;
            }
            return null;
        }

        int Count(string kind, int count)
        {
            int total;
            received.TryGetValue(kind, out total);
            received[kind] = total + count;
            return count;
        }

        /// <summary>
        /// A message to a cell number of 10 digits starting with 0 (or +27 and 9 digits) is sent;
        /// another fails.
        /// </summary>
        JObject Send(JObject m, string serialNo)
        {
            string cell = ((string)m["CellNo"] ?? "").Replace(" ", "");
            bool valid = System.Text.RegularExpressions.Regex.IsMatch(cell, @"^(0\d{9}|\+27\d{9})$");
            JObject state = new JObject { ["MessageID"] = m["MessageID"], ["SerialNo"] = serialNo, ["Status"] = valid ? "Sent" : "Failed: invalid cell number", ["DateSent"] = valid ? (JToken)DateTime.Now : null };
            messages[(string)m["MessageID"]] = state;
            Count("SMS", 1);
            return state;
        }
    }
}
