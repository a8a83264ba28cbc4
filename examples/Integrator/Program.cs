// The host's part for the Integrator COM class (part 007), as the accounting program drives it:
// create the Integrator, subscribe to its progress, set the company connection, the local database,
// the store's address, credentials and options, call a method and print what comes back. Before
// that it does what the host's machine holds: the company's data (company.sql, with companydb.odbc
// in the company folder for the ageing calculator) and the Connected Services database. The web
// store stand-in must be running (stubs/WebStoreService, administrator ADMIN_USER ADMIN_PASSWORD).
//   Integrator.Example.exe [folder] [store address] [ODBC connection string]
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using VistaDB.DDA;
using VistaDB.Provider;

namespace IntegratorExample
{
    /// <summary>
    /// Drives one shared Integrator through store setup, sync, mobile data, order import and store
    /// removal in that order, since each stage reads the store and credentials the one before it
    /// left on the Integrator.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Shared by Main and the helper methods; Client, Store, Records and Rows read its
        /// destinationURL, comID, userName, password and vistaDBLocationPath, so they only work
        /// once Main has set those up.
        /// </summary>
        static Integrator.Integrator integrator;

        public static int Main(string[] args)
        {
            // GetFullPath makes the folder absolute, so the same path is both where companydb.odbc
            // is written and what pastelDataPath and vistaDBLocationPath point to.
            string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "/tmp/integrator-example");
            string storeUrl = args.Length > 1 ? args[1] : "http://127.0.0.1:8773/";
            // The port comes from the PASTEL_SHIM_PORT environment variable when it is set,
            // otherwise 3317.
            string connection = args.Length > 2 ? args[2] : "Driver={MariaDB Unicode};Server=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("PASTEL_SHIM_PORT") ?? "3317") + ";Database=pastel;Uid=pastel;Pwd=pastel";
            // The folder is wiped each run, so the Integrator's local database at
            // folder/Integrator.vdb4 always starts empty.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);

            // The host machine: the company's data, and Connected Services' database.
            RunScript(connection, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "company.sql"));
            // Written into the same folder that becomes pastelDataPath below, which is where the
            // company folder's companydb.odbc has to be found.
            File.WriteAllText(Path.Combine(folder, "companydb.odbc"), connection);
            string services = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage Connected Services", "Data", "SCServices.vdb4");
            Directory.CreateDirectory(Path.GetDirectoryName(services));
            // Unlike the example folder, the Connected Services database is created only when
            // missing and is kept between runs, so its tblMobilityDataSync rows build up from run
            // to run.
            if (!File.Exists(services))
            {
                VistaDBEngine.Connections.OpenDDA().CreateDatabase(services, false, null);
                Execute(services, "CREATE TABLE tblMobilityDataSync (CompanyID int)");
            }

            // All properties are set before setPastelConnection, which runs last so it sees the
            // connection string and paths already set.
            integrator = new Integrator.Integrator();
            // Only the first line of each progress report is printed; a report with no newline
            // prints whole.
            integrator.progressUpdate += (sender, e) => Console.WriteLine("  | " + e.ProgressReport.Split('\n')[0]);
            integrator.AccountingPackage = "Pastel";
            integrator.pastelConnectionString = connection;
            integrator.pastelDataPath = folder;
            integrator.vistaDBLocationPath = Path.Combine(folder, "Integrator.vdb4");
            integrator.webstoreSchemaPath = "";
            integrator.destinationURL = storeUrl;
            integrator.storeEmail = "shop@karoo.example";
            integrator.defaultStore = "001";
            integrator.priceList = 1;
            integrator.SendCustomerData = true;
            integrator.SendProductData = true;
            integrator.SendStatementData = true;
            integrator.OrderAction = "new";
            integrator.OrderDebtorID = "";
            integrator.OrderRepCode = "";
            integrator.setPastelConnection();

            Console.WriteLine("== Store administration");
            integrator.storeFullName = "";
            // Called first with an empty storeFullName to print what the Integrator returns
            // without a name, then again with a name below.
            Console.WriteLine("createStoreOnServer (no name): " + integrator.createStoreOnServer());
            integrator.storeFullName = "Karoo Outdoor Online";
            // After a successful create, comID, userName and password are read back from the
            // Integrator; every later HTTP call built by Client uses them.
            Console.WriteLine("createStoreOnServer: " + integrator.createStoreOnServer() + ", store " + integrator.comID + " (" + integrator.userName + ")");
            // The real password is kept so the wrong one can be tried and then put back before the
            // successful validation.
            string password = integrator.password;
            integrator.password = "wrong";
            Console.WriteLine("validateStoreCredentials (wrong password): " + integrator.validateStoreCredentials());
            integrator.password = password;
            // Set before the successful validation, so that call is the one made with
            // saveValidationDetails on.
            integrator.saveValidationDetails = true;
            Console.WriteLine("validateStoreCredentials: " + integrator.validateStoreCredentials());
            integrator.setStoreActiveStatus(true);
            Console.WriteLine("checkStoreActiveStatus: " + integrator.checkStoreActiveStatus());
            // Records the new store's comID in the Connected Services table; the count at the end
            // of Main checks it after the store is removed.
            Execute(services, "INSERT INTO tblMobilityDataSync (CompanyID) VALUES (" + integrator.comID + ")");

            Console.WriteLine("== Sync");
            // The full sync runs first; Sync then calls its parts one by one, so the store's
            // contents after each can be shown.
            integrator.syncPastel();
            Console.WriteLine("Behind the licence check, the sync's parts:");
            Sync();
            Console.WriteLine("Store holds: " + Contents("Records"));
            Console.WriteLine("The packet carried: " + Contents("LastPacket"));
            Console.WriteLine("Statement lines on the store: " + string.Join(", ", Records("DebtorStatementLines").Select(l => l["strDocumentNumber"] + " " + l["strItemCode"] + " tax " + l["dblTaxAmount"])));
            Console.WriteLine("A second sync, after a price and a customer's phone number change:");
            // One price and one customer's phone number are changed between the two syncs, so the
            // second packet can be set against the first.
            RunSql(connection, "UPDATE MultiStoreTrn SET SellExcl01 = 850, SellIncl01 = 977.5 WHERE ItemCode = 'TENT01' AND StoreCode = '001'");
            RunSql(connection, "UPDATE DeliveryAddresses SET Telephone = '021 555 0199' WHERE CustomerCode = 'BLU001' AND CustDelivCode = ''");
            Sync();
            Console.WriteLine("The packet carried: " + Contents("LastPacket"));
            // The upload is tried once with the store marked inactive, and the store is set active
            // again before the mobile data steps.
            integrator.setStoreActiveStatus(false);
            Console.WriteLine("With the store inactive:");
            integrator.UploadData();
            integrator.setStoreActiveStatus(true);

            Console.WriteLine("== Mobile data");
            integrator.syncMobileData();
            // Reads what syncMobileData left in the local database, before UploadData sends it.
            Console.WriteLine("syncMobileData keeps for the store: groups " + Rows("SELECT ID, Description, ActionIND FROM eMobileGroup") + "; users " + Rows("SELECT ID, Description, GroupID, ActionIND FROM eMobileUser"));
            integrator.UploadData();
            // The store's Posted part is a dictionary keyed by the path that was posted to;
            // users/postusers holds the mobile users.
            Console.WriteLine("The store's mobile users: " + ((Dictionary<string, object>)Store()["Posted"])["users/postusers"]);

            Console.WriteLine("== Import orders");
            AddOrders();
            integrator.importOrders();
            using (var conn = new OdbcConnection(connection))
            {
                conn.Open();
                // Counts the lines of each DocumentType 2 header, one row for each document,
                // ordered by document number.
                var documents = new OdbcCommand("SELECT H.DocumentNumber, H.CustomerCode, H.Total, COUNT(L.LineNumber) FROM HistoryHeader H INNER JOIN HistoryLines L ON L.DocumentType = H.DocumentType AND L.DocumentNumber = H.DocumentNumber WHERE H.DocumentType = 2 GROUP BY H.DocumentNumber, H.CustomerCode, H.Total ORDER BY H.DocumentNumber", conn).ExecuteReader();
                while (documents.Read()) Console.WriteLine("Sales order " + documents[0] + " for " + documents[1] + ": " + documents[2] + " in " + documents[3] + " lines");
            }
            // OrderAction is still "new" here; setting it to "" below imports again with all
            // orders.
            Console.WriteLine("Importing again (new orders only):");
            integrator.importOrders();
            Console.WriteLine("Importing again (all orders):");
            integrator.OrderAction = "";
            integrator.importOrders();

            Console.WriteLine("== Remove the store");
            Console.WriteLine("removeStoreFromServer: " + integrator.removeStoreFromServer());
            // ExecuteScalar returns an object, so it is compared as text with "0" rather than as a
            // number of a given type.
            Console.WriteLine("Connected Services still syncs store " + integrator.comID + ": " + (Scalar(services, "SELECT COUNT(*) FROM tblMobilityDataSync WHERE CompanyID = " + integrator.comID).ToString() != "0"));
            Console.WriteLine("validateStoreCredentials: " + integrator.validateStoreCredentials());
            return 0;
        }

        /// <summary>
        /// The parts of syncPastel behind its licence check, in its order; the upload asks
        /// isSyncBusy while it runs.
        /// </summary>
        static void Sync()
        {
            integrator.syncDebtors();
            integrator.syncProducts();
            integrator.syncSupportingData();
            bool asked = false;
            // The asked flag makes the handler call isSyncBusy only once, at the first "Upload
            // Started" report.
            Integrator.myProgressUpdate busy = (sender, e) =>
            {
                if (asked || e.ProgressReport != "Upload Started") return;
                asked = true;
                Console.WriteLine("  isSyncBusy during the upload: " + integrator.isSyncBusy());
            };
            integrator.progressUpdate += busy;
            integrator.UploadData();
            // The handler is removed after the upload, so the second call to Sync does not leave
            // two handlers subscribed.
            integrator.progressUpdate -= busy;
            Console.WriteLine("isSyncBusy after it: " + integrator.isSyncBusy());
        }

        static HttpClient Client()
        {
            // Relative paths such as "store/contents/" resolve against BaseAddress; the default
            // address ends in "/", so they are added after it rather than replacing its last
            // segment.
            var client = new HttpClient { BaseAddress = new Uri(integrator.destinationURL) };
            // The Basic credentials are the "<S>" prefix, the Integrator's current userName, a
            // colon and its password, as ASCII in Base64.
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.ASCII.GetBytes("<S>" + integrator.userName + ":" + integrator.password)));
            return client;
        }

        static Dictionary<string, object> Store()
        {
            using (HttpClient client = Client())
                return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(client.GetStringAsync("store/contents/?CompanyID=" + integrator.comID).Result);
        }

        static string Contents(string part)
        {
            // The chosen part is serialized back to JSON text just to print it.
            return new JavaScriptSerializer().Serialize(Store()[part]);
        }

        /// <summary>The store's records of an element, each with its values.</summary>
        static List<Dictionary<string, string>> Records(string element)
        {
            using (HttpClient client = Client())
                return new JavaScriptSerializer().Deserialize<List<Dictionary<string, string>>>(client.GetStringAsync("store/contents/?CompanyID=" + integrator.comID + "&Element=" + element).Result);
        }

        /// <summary>The rows of a query on the Integrator's local database, "a b c" each.</summary>
        static string Rows(string sql)
        {
            using (var conn = new VistaDBConnection("data source='" + integrator.vistaDBLocationPath + "'"))
            {
                conn.Open();
                var rows = new List<string>();
                using (var reader = new VistaDBCommand(sql, conn).ExecuteReader())
                    while (reader.Read()) rows.Add(string.Join(" ", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i))));
                return rows.Count == 0 ? "none" : string.Join(", ", rows);
            }
        }

        /// <summary>
        /// Two orders placed on the store: one by a known customer, one by a new one.
        /// </summary>
        static void AddOrders()
        {
            // Orders are dated today in yyyy-MM-dd form.
            string date = DateTime.Today.ToString("yyyy-MM-dd");
            // The first order names an existing customer code; the second has an empty
            // CustomerCode and carries company and billing address details instead.
            var orders = new object[]
            {
                new { DocumentType = "O", CustomerCode = "ACK001", OrderDate = date, ContactName = "Anna Acker", ContactNumber = "021 555 0101", ContactMobile = "", EMail = "anna@acker.example",
                    ShippingAddress1 = "5 Station Road", ShippingAddress2 = "Observatory", ShippingAddress3 = "Cape Town", Message = "Leave at the back door", PurchaseNumber = "PO 81", RepCode = "S1",
                    Lines = new[] { new { SKU = "TENT01", Description = "Dome tent", Qty = 2, Price = 977.5m, Tax = 255m, TaxCode = "01" }, new { SKU = "BAG01", Description = "Sleeping bag", Qty = 2, Price = 172.5m, Tax = 45m, TaxCode = "01" } } },
                new { DocumentType = "O", CustomerCode = "", OrderDate = date, CompanyName = "Fynbos Adventures", ContactName = "Fiona Fynbos", ContactNumber = "021 555 0107", ContactMobile = "084 555 0107", EMail = "fiona@fynbos.example",
                    Address1 = "7 Kloof Street", Address3 = "Cape Town", ShippingAddress1 = "7 Kloof Street", ShippingAddress3 = "Cape Town", Message = "",
                    Lines = new[] { new { SKU = "BAG01", Description = "Sleeping bag", Qty = 4, Price = 172.5m, Tax = 90m, TaxCode = "01" } } },
            };
            using (HttpClient client = Client())
            {
                var content = new StringContent(new JavaScriptSerializer().Serialize(orders), Encoding.UTF8, "application/json");
                // EnsureSuccessStatusCode throws on a non-success status, so a refused post stops
                // the example before importOrders.
                client.PostAsync("documents/add/?CompanyID=" + integrator.comID, content).Result.EnsureSuccessStatusCode();
            }
            Console.WriteLine("A shopper placed 2 orders on the store.");
        }

        static void RunScript(string connection, string file)
        {
            // Lines starting with "--" are dropped, the rest are joined and split at ';', so each
            // statement must end with a semicolon and the script cannot hold one inside a value.
            foreach (string statement in string.Join("\n", File.ReadAllLines(file).Where(l => !l.TrimStart().StartsWith("--"))).Split(';'))
                if (statement.Trim() != "") RunSql(connection, statement);
        }

        static void RunSql(string connection, string sql)
        {
            // Each statement opens and closes its own connection, so no transaction spans the
            // script.
            using (var conn = new OdbcConnection(connection))
            {
                conn.Open();
                new OdbcCommand(sql, conn).ExecuteNonQuery();
            }
        }

        static object Scalar(string vdb, string sql)
        {
            // The database path is quoted inside the data source, which lets it hold spaces.
            using (var conn = new VistaDBConnection("data source='" + vdb + "'"))
            {
                conn.Open();
                return new VistaDBCommand(sql, conn).ExecuteScalar();
            }
        }

        static void Execute(string vdb, string sql)
        {
            using (var conn = new VistaDBConnection("data source='" + vdb + "'"))
            {
                conn.Open();
                new VistaDBCommand(sql, conn).ExecuteNonQuery();
            }
        }
    }
}
