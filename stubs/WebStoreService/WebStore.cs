// Stand-in for the web store's service, an HttpListener on one address of this machine. It keeps in
// memory the stores (ID, short name, password), what each store's packets and JSON uploads bring
// (debtors, products, groups, categories, reps, tax, statements, settings, users, permissions) and
// its orders, which a shopper's front end adds (documents/add) and the accounting side fetches
// (documents/get; with Action=export only the new ones, which are then marked processed).
//   POST createstore.asp (form StoreDetails: NewStore XML, with the administrator's credentials)
//   POST validatestore.asp?UserName=&Password=&StoreID=&StoreUserName=&StorePassword=
//   POST / (a packet: Envelope, Store and records)          -> Receipt ImportNumber
//   REST calls with Basic "<S>user:password" and ?CompanyID= -> {"ErrorNumber":"0"}
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace WebStoreService
{
    public class StoreAccount
    {
        public int StoreID;
        public string ShortName, Name, Email, Password;
        public bool Deleted;
        public int Imports, UploadsCompleted;
        /// <summary>The records the packets brought, by element name and key; a deleted one is gone.</summary>
        public readonly Dictionary<string, Dictionary<string, XElement>> Records = new Dictionary<string, Dictionary<string, XElement>>();
        /// <summary>The last body posted to each JSON path (lower case).</summary>
        public readonly Dictionary<string, string> Posted = new Dictionary<string, string>();
        public readonly List<Dictionary<string, object>> Orders = new List<Dictionary<string, object>>();
        /// <summary>The records of the last packet, as "Element key" (deleted ones with " deleted").</summary>
        public List<string> LastPacket = new List<string>();

        public Dictionary<string, XElement> Of(string element)
        {
            Dictionary<string, XElement> records;
            if (!Records.TryGetValue(element, out records)) Records[element] = records = new Dictionary<string, XElement>();
            return records;
        }
    }

    public class WebStore : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string adminUser, adminPassword;
        private readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private int nextStoreID = 1001;
        public readonly Dictionary<int, StoreAccount> Stores = new Dictionary<int, StoreAccount>();
        public string Root { get; private set; }

        public WebStore(int port, string adminUser, string adminPassword)
        {
            this.adminUser = adminUser;
            this.adminPassword = adminPassword;
            Root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    int status = 200;
                    string body;
                    lock (Stores) body = Answer(context.Request, ref status);
                    Reply(context.Response, status, body);
                }
                catch (Exception e)
                {
                    Reply(context.Response, 500, e.Message);
                }
            }
        }

        private static void Reply(HttpListenerResponse response, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
            response.StatusCode = status;
            response.ContentType = body != null && body.StartsWith("<") ? "text/xml" : "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private static string Receipt(StoreAccount store, int error, string description, int import = 0)
        {
            var receipt = new XElement("Receipt", new XElement("Error", new XAttribute("Number", error), new XAttribute("Description", description ?? "")));
            if (store != null)
            {
                receipt.Add(new XAttribute("StoreID", store.StoreID), new XAttribute("StoreShortName", store.ShortName),
                    new XAttribute("StoreName", store.Name), new XAttribute("Password", store.Password));
            }
            if (import > 0) receipt.Add(new XAttribute("ImportNumber", import));
            return receipt.ToString();
        }

        private string Answer(HttpListenerRequest request, ref int status)
        {
            string path = request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            var query = request.QueryString;

            if (path == "createstore.asp")
            {
                XElement details = XElement.Parse(HttpUtility.ParseQueryString(body)["StoreDetails"]);
                if ((string)details.Attribute("AdminUser") != adminUser || (string)details.Attribute("AdminPass") != adminPassword)
                    return Receipt(null, 10, "The administrator's credentials are wrong.");
                string name = ((string)details.Element("StoreName") ?? "").Trim();
                if (name == "") return Receipt(null, 11, "A store needs a name.");
                var store = new StoreAccount { StoreID = nextStoreID++, Name = name, Email = (string)details.Element("StoreEmail") };
                string letters = new string(name.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
                store.ShortName = letters.Substring(0, Math.Min(8, letters.Length)) + store.StoreID;
                store.Password = Guid.NewGuid().ToString("N").Substring(0, 12);
                Stores[store.StoreID] = store;
                return Receipt(store, 0, "");
            }
            if (path == "validatestore.asp")
            {
                if (query["UserName"] != adminUser || query["Password"] != adminPassword)
                    return Receipt(null, 10, "The administrator's credentials are wrong.");
                StoreAccount store = Find(query["StoreID"], query["StoreUserName"], query["StorePassword"]);
                return store == null ? Receipt(null, 20, "No store with these credentials.") : Receipt(store, 0, "");
            }
            if (path == "" && request.HttpMethod == "POST")
                return Packet(XElement.Parse(body));

            // The JSON calls: the store is named by CompanyID and its credentials by Basic.
            string user = "", password = "";
            string authorization = request.Headers["Authorization"] ?? "";
            if (authorization.StartsWith("Basic "))
            {
                string pair = Encoding.ASCII.GetString(Convert.FromBase64String(authorization.Substring(6)));
                if (pair.StartsWith("<S>")) pair = pair.Substring(3);
                int colon = pair.IndexOf(':');
                if (colon >= 0) { user = pair.Substring(0, colon); password = pair.Substring(colon + 1); }
            }
            StoreAccount account = Find(query["CompanyID"], user, password);
            if (account == null)
            {
                status = 401;
                return json.Serialize(new { Message = "Authorization has been denied for this request." });
            }
            switch (path)
            {
                case "store/flaguploadcomplete":
                    account.UploadsCompleted++;
                    break;
                case "store/flagtodelete":
                    account.Deleted = true;
                    break;
                case "store/contents":
                    // With Element= the records of that element, each with its values.
                    if (query["Element"] != null)
                        return json.Serialize(account.Of(query["Element"]).Values.Select(r => r.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value)));
                    return json.Serialize(new
                    {
                        account.StoreID, account.Name, account.Imports, account.UploadsCompleted,
                        Records = account.Records.ToDictionary(r => r.Key, r => r.Value.Keys.OrderBy(k => k).ToList()),
                        account.LastPacket,
                        Posted = account.Posted,
                        Orders = account.Orders,
                    });
                case "documents/add":
                    foreach (Dictionary<string, object> order in json.Deserialize<List<Dictionary<string, object>>>(body))
                    {
                        order["OrderNumber"] = (account.Orders.Count + 1).ToString(CultureInfo.InvariantCulture);
                        order["Processed"] = false;
                        account.Orders.Add(order);
                    }
                    break;
                case "documents/get":
                    List<Dictionary<string, object>> orders = account.Orders.Where(o => Matches(o, query)).ToList();
                    if (query["Action"] == "export")
                    {
                        orders = orders.Where(o => !(bool)o["Processed"]).ToList();
                        foreach (var o in orders) o["Processed"] = true;
                    }
                    return json.Serialize(new { TotalItems = orders.Count, Items = orders });
                default:
                    if (request.HttpMethod != "POST") { status = 404; return json.Serialize(new { Message = "No such call: " + path }); }
                    account.Posted[path] = body;
                    break;
            }
            return json.Serialize(new Dictionary<string, string> { { "ErrorNumber", "0" }, { "ErrorMessage", "" } });
        }

        private StoreAccount Find(string storeID, string user, string password)
        {
            int id;
            StoreAccount store;
            if (!int.TryParse(storeID, out id) || !Stores.TryGetValue(id, out store) || store.Deleted) return null;
            return store.ShortName == user && store.Password == password ? store : null;
        }

        /// <summary>
        /// An order matches the customer, rep and the dates (month first) asked for.
        /// </summary>
        private static bool Matches(Dictionary<string, object> order, System.Collections.Specialized.NameValueCollection query)
        {
            Func<string, string> field = name => order.ContainsKey(name) ? Convert.ToString(order[name], CultureInfo.InvariantCulture) : "";
            if (!string.IsNullOrEmpty(query["CustomerID"]) && field("CustomerCode") != query["CustomerID"]) return false;
            if (!string.IsNullOrEmpty(query["RepCode"]) && field("RepCode") != query["RepCode"]) return false;
            DateTime date = DateTime.Parse(field("OrderDate"), CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(query["FromDate"]) && date.Date < DateTime.ParseExact(query["FromDate"], "MM/dd/yyyy", CultureInfo.InvariantCulture)) return false;
            if (!string.IsNullOrEmpty(query["ToDate"]) && date.Date > DateTime.ParseExact(query["ToDate"], "MM/dd/yyyy", CultureInfo.InvariantCulture)) return false;
            return true;
        }

        private static readonly Dictionary<string, string> Keys = new Dictionary<string, string>
        {
            { "Debtor", "strDebtorID" }, { "Product", "strSKU" }, { "ProductGroup", "strProductGroupID" }, { "DebtorCategory", "strDebtorCategoryID" },
            { "SalesRep", "strRepCode" }, { "Tax", "strTaxCode" }, { "DebtorStaff", "strEmailAddress" },
        };

        /// <summary>
        /// A packet from a store's envelope: each record is kept under its key, or removed when it
        /// comes deleted; statement headers and lines are kept as they come.
        /// </summary>
        private string Packet(XElement packet)
        {
            XElement envelope = packet.Element("Envelope");
            string user = (string)envelope?.Attribute("strUserName"), password = (string)envelope?.Attribute("strPassword");
            StoreAccount store = Stores.Values.FirstOrDefault(s => !s.Deleted && s.ShortName == user && s.Password == password);
            if (store == null) return Receipt(null, 30, "The packet's envelope names no store.");
            store.LastPacket = new List<string>();
            foreach (XElement record in packet.Elements().Where(e => e.Name != "Envelope" && e.Name != "Store" && e.Name != "AdditionalParameters"))
            {
                string name = record.Name.LocalName, key;
                if (!Keys.TryGetValue(name, out key))
                {
                    store.Of(name)[store.Of(name).Count.ToString(CultureInfo.InvariantCulture)] = record;
                    store.LastPacket.Add(name);
                    continue;
                }
                string code = (string)record.Attribute(key) ?? "";
                store.LastPacket.Add(name + " " + code + ((string)record.Attribute("blnDeleted") == "true" ? " deleted" : ""));
                if ((string)record.Attribute("blnDeleted") == "true") store.Of(name).Remove(code);
                else store.Of(name)[code] = record;
            }
            store.Imports++;
            return Receipt(null, 0, "", store.Imports);
        }
    }

    public static class Program
    {
        /// <summary>
        /// WebStoreService.exe [port] --admin USER PASSWORD: serves until killed (port 8773 unless given).
        /// </summary>
        public static int Main(string[] args)
        {
            int admin = Array.IndexOf(args, "--admin");
            if (admin < 0 || admin + 2 >= args.Length)
            {
                Console.Error.WriteLine("usage: WebStoreService.exe [port] --admin USER PASSWORD");
                return 1;
            }
            int port = admin > 0 ? int.Parse(args[0]) : 8773;
            using (var store = new WebStore(port, args[admin + 1], args[admin + 2]))
            {
                Console.WriteLine("Web store on " + store.Root);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
