// Stand-in for the banking cloud service and its token service (they can't be had): an HttpListener
// on 127.0.0.1 answering the calls the Sage.BankingCloud client makes, over the organisations, bank
// accounts, transactions and banks it is seeded with, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace BankingCloudService
{
    public class BankingCloudServer : IDisposable
    {
        /// <summary>
        /// An organisation, its admin user, its current signing key and its companies' bank accounts.
        /// </summary>
        public class Organisation
        {
            public string OrganisationId, Name, AdminUserId, Key;
            public bool KeyExpired;
            public List<BankAccount> BankAccounts = new List<BankAccount>();
        }

        public class BankAccount
        {
            public string CompanyId, BankAccountId, AccountName, AccountIdentifier, AccountType, BankId, BranchIdentifier, DataProvider;
            public string Status = "active";
            public bool AuthAlwaysRequired;
            public string RequestedStartDate;
            public List<Transaction> Transactions = new List<Transaction>();

            public bool ShouldSerializeCompanyId() { return false; }

            public bool ShouldSerializeTransactions() { return false; }
        }

        /// <summary>
        /// TransactionId is the transaction's place in its account, from 1.
        /// </summary>
        public class Transaction
        {
            public int TransactionId;
            public DateTime? DatePosted;
            public string TransactionNarrative, ReferenceNumber, TransactionType;
            public decimal TransactionAmount;
            public Category Category;
        }

        public class Category
        {
            public string TopLevelCategory;
        }

        public class Bank
        {
            public string BankId, Name;
        }

        /// <summary>
        /// The seed document: {"organisations": [...], "banks": [...]}, in camelCase.
        /// </summary>
        public class Data
        {
            public List<Organisation> Organisations = new List<Organisation>();
            public List<Bank> Banks = new List<Bank>();
        }

        private static readonly JsonSerializerSettings Json = new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() };
        private readonly object _lock = new object();
        private readonly Data _data = new Data();
        private HttpListener _listener;

        /// <summary>
        /// Transactions per page when a request gives no endIndex.
        /// </summary>
        public int PageSize { get; set; } = 50;

        public string ServiceRoot { get; private set; }

        public List<Organisation> Organisations { get { lock (_lock) return _data.Organisations.ToList(); } }

        /// <summary>Listens on 127.0.0.1:port (a free port when 0).</summary>
        public void Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            ServiceRoot = "http://127.0.0.1:" + port;
            _listener = new HttpListener();
            _listener.Prefixes.Add(ServiceRoot + "/");
            _listener.Start();
            Task.Run(Listen);
        }

        /// <summary>
        /// Adds the organisations and banks of a seed document; each account's transactions are
        /// numbered in order.
        /// </summary>
        public void Seed(string json)
        {
            var data = JsonConvert.DeserializeObject<Data>(json, Json);
            lock (_lock)
            {
                _data.Organisations.AddRange(data.Organisations);
                _data.Banks.AddRange(data.Banks);
                foreach (var account in data.Organisations.SelectMany(o => o.BankAccounts))
                    for (int i = 0; i < account.Transactions.Count; i++)
                        account.Transactions[i].TransactionId = i + 1;
            }
        }

        /// <summary>Makes every organisation's signing key expire, as keys do in time.</summary>
        public void ExpireKeys()
        {
            lock (_lock) foreach (var organisation in _data.Organisations) organisation.KeyExpired = true;
        }

        /// <summary>The Authorization header of a request signed with key.</summary>
        public static string Signature(string key, string method, string pathAndQuery)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? "")))
                return "Signature " + Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(method + " " + pathAndQuery)));
        }

        private async Task Listen()
        {
            while (_listener != null && _listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                var ignored = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            object result;
            int status;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (_lock) status = Route(context.Request, body, out result);
            }
            catch (Exception e)
            {
                status = 500;
                result = new { message = e.Message };
            }
            var response = context.Response;
            response.StatusCode = status;
            if (result != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result, Json));
                response.ContentType = "application/json";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            response.Close();
        }

        private bool SignedBy(HttpListenerRequest request, Organisation organisation)
        {
            return organisation.Key != null && request.Headers["Authorization"] == Signature(organisation.Key, request.HttpMethod, request.Url.PathAndQuery);
        }

        private int Route(HttpListenerRequest request, string body, out object result)
        {
            result = null;
            string method = request.HttpMethod;
            string[] parts = request.Url.AbsolutePath.Trim('/').Split('/');
            Organisation organisation;

            // The token service: a new key in place of the organisation's current one, expired or not.
            if (method == "POST" && parts.Length == 2 && parts[0] == "token" && parts[1] == "renew")
            {
                var json = JObject.Parse(body);
                organisation = _data.Organisations.FirstOrDefault(o => o.OrganisationId == (string)json["organisationId"]);
                if (organisation == null || !SignedBy(request, organisation) || organisation.AdminUserId != (string)json["adminUserId"])
                    return Problem(401, "The signing key or user is not valid.", out result);
                organisation.Key = Guid.NewGuid().ToString("N");
                organisation.KeyExpired = false;
                result = new { key = organisation.Key };
                return 200;
            }

            if (method == "GET" && parts.Length == 2 && parts[0] == "banks")
            {
                if (!_data.Organisations.Any(o => !o.KeyExpired && SignedBy(request, o)))
                    return Problem(401, "The signing key is not valid.", out result);
                result = _data.Banks.FirstOrDefault(b => b.BankId == parts[1]);
                return result == null ? Problem(404, "No such bank.", out result) : 200;
            }

            if (parts[0] != "organisations" || parts.Length < 2)
                return Problem(404, "No such route.", out result);
            organisation = _data.Organisations.FirstOrDefault(o => o.OrganisationId == parts[1]);
            if (organisation == null)
                return Problem(404, "No such organisation.", out result);
            if (organisation.KeyExpired || !SignedBy(request, organisation))
                return Problem(401, "The signing key is not valid.", out result);
            if (request.Headers["X-Admin-User"] != organisation.AdminUserId)
                return Problem(403, "The user is not the organisation's admin user.", out result);
            if (parts.Length == 2 && method == "GET")
            {
                result = new { organisation.OrganisationId, organisation.Name };
                return 200;
            }
            if (parts.Length < 5 || parts[2] != "companies" || parts[4] != "bankAccounts")
                return Problem(404, "No such route.", out result);
            var accounts = organisation.BankAccounts.Where(a => a.CompanyId == parts[3]).ToList();
            if (parts.Length == 5 && method == "GET")
            {
                result = new { items = accounts };
                return 200;
            }
            var account = accounts.FirstOrDefault(a => a.BankAccountId == parts[5]);
            if (account == null)
                return Problem(404, "No such bank account.", out result);
            switch (method + " " + (parts.Length == 7 ? parts[6] : ""))
            {
                case "GET ":
                    result = account;
                    return 200;
                case "DELETE ":
                    organisation.BankAccounts.Remove(account);
                    return 204;
                case "GET transactions":
                    int total = account.Transactions.Count;
                    int start = int.TryParse(request.QueryString["startIndex"], out int s) ? Math.Max(s, 1) : 1;
                    int end = Math.Min(int.TryParse(request.QueryString["endIndex"], out int e) ? e : start + PageSize - 1, total);
                    var page = account.Transactions.Skip(start - 1).Take(Math.Max(end - start + 1, 0)).ToList();
                    result = new { bankTransactionList = new { startIndex = start, endIndex = Math.Max(end, start - 1), total, transactions = page } };
                    return 200;
            }
            return Problem(404, "No such route.", out result);
        }

        private static int Problem(int status, string message, out object result)
        {
            result = new { message };
            return status;
        }

        public void Dispose()
        {
            var listener = _listener;
            _listener = null;
            if (listener != null)
                listener.Close();
        }
    }
}
