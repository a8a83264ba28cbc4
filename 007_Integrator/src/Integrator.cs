/*
 * Keeps a web store in step with an accounting package by copying debtors, products, tax rates and
 * users into a local VistaDB file, uploading them as XML packets and JSON calls, and bringing web
 * orders back into the accounting package. A caller sets the public properties, calls
 * setPastelConnection to build the accounting connector, the API base URI and the packet builder,
 * then calls syncPastel, UploadData or importOrders. Each of those first runs the schema script
 * once per instance, claims a lock row in eRefreshLog, loads the store settings and marks the row
 * Completed or Completed with errors when it ends. The static DebtorUtility, ProductUtility and
 * GeneralUtility classes do the row-level work through shared connection and connector fields that
 * this class assigns before each step. Progress goes to the progressUpdate event and, for the
 * "Pastel" package, to the Windows event log.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Script.Serialization;
using System.Runtime.InteropServices;
using VistaDB.DDA;
using VistaDB.Provider;
using Dapper;
using System.Data;
using System.Data.Common;
using Edge1XML;
using Edge_Data;
using Edge_Data.Custom_Objects;
using System.Net;
using System.Xml.Serialization;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;

namespace Integrator
{

    /// <summary>
    /// Exposed to COM with a fixed GUID and no generated class interface; its events reach COM
    /// clients through the IntegratorEvents source interface. An instance holds per-run state (the
    /// connector, the packet builder and the upgrade flag), so a caller should keep one instance
    /// per store rather than share one between stores.
    /// </summary>
    [Guid("D3ED25E2-05A7-47A7-A0BA-A0AB7A2E9A1C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IntegratorEvents))]
    [ComVisible(true)]
    public class Integrator : IntegratorInterface
    {

        #region Properties

        /// <summary>
        /// Passed unchanged as the store argument to getFilteredItems for products, to
        /// ProductUtility.refreshProduct and addNewProduct, and to importOrderFromWeb.
        /// </summary>
        public string defaultStore { get; set; }
        /// <summary>
        /// The store ID that keys eRefreshLog and eStoreDetails rows and every API call;
        /// createStoreOnServer replaces it with the ID the server assigns.
        /// </summary>
        public int comID { get; set; }
        /// <summary>
        /// Together with password, this goes into the Basic authorization header, the packet
        /// envelope and every GeneralUtility upload call; createStoreOnServer replaces both with
        /// the new store's values.
        /// </summary>
        public string userName { get; set; }
        public string password { get; set; }
        public string DSN { get; set; }
        /// <summary>
        /// Given to the connector's constructor and, for the "Pastel" package with statements on,
        /// to DebtorUtility.runAgeing.
        /// </summary>
        public string pastelDataPath { get; set; }
        /// <summary>
        /// Given to the connector's constructor, and loadSettings also writes it into
        /// eStoreDetails.ConnectionString on every successful run.
        /// </summary>
        public string pastelConnectionString { get; set; }
        /// <summary>
        /// Full path of the local VistaDB file; upgradeDB creates the file if it is missing, and
        /// each connection string embeds this path between single quotes.
        /// </summary>
        public string vistaDBLocationPath { get; set; }
        /// <summary>
        /// Passed to store.Create and store.Send when the XML packets are built and sent.
        /// </summary>
        public string webstoreSchemaPath { get; set; }
        /// <summary>
        /// Parsed into _APIDestination by setPastelConnection and also handed to AddEnvelope and
        /// Send, so it has to be an absolute URI or setPastelConnection throws.
        /// </summary>
        public string destinationURL { get; set; }
        /// <summary>
        /// When true, each debtor and product adds a per-record progress message that is not
        /// written to the event log.
        /// </summary>
        public bool detailedLogging { get; set; }
        public string storeFullName { get; set; }
        public string storeEmail { get; set; }
        /// <summary>
        /// When true, validateStoreCredentials writes the server's reply into eStoreDetails after a
        /// successful check.
        /// </summary>
        public bool saveValidationDetails { get; set; }
        public string orderTaxCode { get; set; }
        public string orderDeliveryItemCode { get; set; }
        /// <summary>
        /// The order filters here are read only by setOrderQueryString, which adds each one to the
        /// order request when it is set.
        /// </summary>
        public DateTime? OrderStartDate { get; set; }
        public DateTime? OrderEndDate { get; set; }
        public string OrderDebtorID { get; set; }
        public string OrderRepCode { get; set; }
        public string OrderAction { get; set; }
        /// <summary>
        /// Chooses the connector: "Evolution" gets an Evolution object and any other value a
        /// Partner object. Only the exact value "Pastel" turns on event-log writes, while
        /// syncPastel's licence check compares a trimmed, upper-cased copy.
        /// </summary>
        public string AccountingPackage { get; set; }
        public string SerialNumber { get; set; }
        public string NorsaToServiceKey { get; set; }
        /// <summary>
        /// Along with priceList, SerialNumber, the Send flags for statements and dashboards, and
        /// NorsaToServiceKey, this is overwritten from eStoreDetails by loadSettings unless the
        /// package is "Evolution".
        /// </summary>
        public int AccountingUser { get; set; }
        public int priceList { get; set; }
        /// <summary>
        /// SendCustomerData and SendProductData are read only by syncPastel, where they decide
        /// whether debtors and products are refreshed and whether orders are imported.
        /// </summary>
        public bool SendDashboardData { get; set; }
        public bool SendStatementData { get; set; }
        public bool SendCustomerData { get; set; }
        public bool SendProductData { get; set; }

        /// <summary>
        /// Set only by setPastelConnection, and nearly every sync, upload and order path calls
        /// through it, so that method must run first.
        /// </summary>
        private IPastelData iPastel { get; set; }
        /// <summary>
        /// Set once upgradeDB finishes, so the schema script runs at most once per instance unless
        /// an earlier run threw.
        /// </summary>
        private bool dbUpdated = false;
        /// <summary>
        /// Holds the last text sent to progressUpdate; it changes only while a handler is attached.
        /// </summary>
        private string progressLocation;
        /// <summary>
        /// Base address for the HTTP calls; createstore.asp, validatestore.asp and the order and
        /// customer paths are resolved against it.
        /// </summary>
        private Uri _APIDestination;
        /// <summary>
        /// Packet builder shared by every Upload call on this instance; its PacketUploaded event is
        /// wired in setPastelConnection.
        /// </summary>
        private Store store;
        #endregion

        #region Events
        public event myProgressUpdate progressUpdate;
        #endregion

        #region Pastel Functions

        /// <summary>
        /// Must be called before any sync, upload or order call, since it creates the connector,
        /// the API base URI and the packet builder that those paths use. Calling it again replaces
        /// all three with new objects.
        /// </summary>
        public void setPastelConnection()
        {
            // An exact match on "Evolution" selects that connector; every other value, including
            // "Pastel", gets the Partner connector, which receives the data path in both of its
            // path arguments.
            if (this.AccountingPackage == "Evolution")
                this.iPastel = new Evolution(this.pastelConnectionString, this.pastelDataPath);
            else
                this.iPastel = new Partner(this.pastelConnectionString, this.pastelDataPath, this.pastelDataPath);
            this._APIDestination = new Uri(this.destinationURL);
            this.store = new Store();
            // The handler turns each uploaded packet's temp file name into a progress message.
            this.store.PacketUploaded += store_PacketUploaded;
        }

        /// <summary>
        /// Adds an event log entry to the Pastel Connected Accounting Event Logs
        /// </summary>
        /// <param name="message"></param>
        private static void LogEvent(String message)
        {
            // The source name and the log name are the same string, so entries appear under a log
            // of that name with that source.
            String source = "Pastel - Connected Apps";
            String log = "Pastel - Connected Apps";

            EventLog eventLog = new EventLog(log);
            // Any exception from setting the source or writing the entry is swallowed, so a
            // logging failure never stops a sync or an upload.
            try
            {
                eventLog.Source = source;
                eventLog.WriteEntry(message, EventLogEntryType.Information);
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Uses eRefreshLog as a lock per task name. It returns -1 when another row for the same
        /// task is still 'Running' and started less than 120 minutes ago. Otherwise it inserts a
        /// new 'Running' row and returns that row's RefreshID. For example, a row started 90
        /// minutes ago blocks the run, while one started 130 minutes ago counts as stale and the
        /// new run goes ahead. Callers must stop on -1 and later close the returned ID with
        /// closeCurrentProcess or closeProcessWithError.
        /// </summary>
        public int checkForRunningProcesses(string task)
        {
            int returnValue = -1;
            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                //First check if a run is not in progress
                string computerName = conn.Query<string>("SELECT ComputerName FROM eRefreshLog WHERE Status = 'Running' AND DateDiff(mi, ProcessStart, getDate()) < 120 AND Type = @task",
                    new { task = task })
                    .FirstOrDefault();

                if (computerName != null)
                {
                    conn.Close();
                    this.reportProgress("The upload process is already running on " + computerName, true);
                    return returnValue;
                }
                else
                {
                    //log the run in eRefreshLog to stop another run
                    conn.Execute("INSERT INTO eRefreshLog (ComID, ComputerName, Type, ProcessStart, Status) VALUES (@comID, @cName, @task, getDate(), 'Running')",
                        new { comID = this.comID, cName = Environment.MachineName, task = task });
                    // @@Identity is read on the same connection right after the insert, so it is
                    // the new RefreshID. The select yields that value once per row in the table,
                    // and distinct collapses the copies: with five rows present, five identical
                    // values become one.
                    returnValue = conn.Query<int>("select distinct(@@Identity) from eRefreshLog")
                        .FirstOrDefault();

                    conn.Close();
                }
            }

            // Only the "Pastel" package gets an event-log entry for a new run, and the blocked
            // case returns earlier without one.
            if (this.AccountingPackage == "Pastel")
            {
                string message = "ProcessID: " + returnValue + "\nTask: " + task + "\nStatus: Running\nCompany ID: " + comID + "\nComputer Name: " + System.Environment.MachineName;
                Integrator.LogEvent(message);
            }
            return returnValue;
        }

        /// <summary>
        /// Unlike checkForRunningProcesses, this looks only at the newest eRefreshLog row of any
        /// type and claims nothing. It reports busy when that row is 'Running' and started within
        /// the last two hours; for example, a row started 90 minutes ago is busy, while one started
        /// three hours ago is not.
        /// </summary>
        public bool isSyncBusy()
        {
            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                var dbResult = conn.Query<dynamic>(@"
SELECT TOP 1 ComputerName, Status, ProcessStart
FROM eRefreshLog 
ORDER BY RefreshID desc
").FirstOrDefault();
                conn.Close();

                if (dbResult != null)
                {
                    if (dbResult.Status == "Running" && dbResult.ProcessStart > DateTime.Now.AddHours(-2))
                    {
                        this.reportProgress("The upload process is already running on " + dbResult.ComputerName, true);
                        return true;
                    }                    
                }
            }

            return false;
        }

        public void upgradeDB()
        {
            // The file is created empty when missing, and the script list below then builds every
            // table in it.
            if (!File.Exists(this.vistaDBLocationPath))
                VistaDBEngine.Connections.OpenDDA().CreateDatabase(this.vistaDBLocationPath, false, null);
            // Each statement runs on its own connection. If one throws, the exception leaves this
            // method with dbUpdated still false, so the next caller runs the whole list again.
            // Most statements first check whether their table or column exists, so running them on
            // an up-to-date file changes nothing.
            List<string> updateSQL = this.getUpdateScript();
            foreach (string query in updateSQL)
            {
                using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
                {
                    conn.Open();
                    conn.Execute(query);
                    conn.Close();
                }
            }
            this.dbUpdated = true;            
        }
        #endregion     

        #region Public Events

        /// <summary>
        /// Runs the full sync. It checks the licence and the sync computer for the "PASTEL"
        /// package, upgrades the schema, claims the "sync" lock, loads settings, refreshes debtors,
        /// products and supporting data into the local tables, uploads everything, closes the lock
        /// row, and then, when product data is on, imports web orders under a separate "orders"
        /// lock. Any error after the lock is taken is logged against the lock row and rethrown to
        /// the caller.
        /// </summary>
        public void syncPastel()
        {
            bool continueProcess = true;

            //Check if Pastel Integration is installed
            if (this.AccountingPackage.Trim().ToUpper() == "PASTEL") {
                // Starts false, so if the COM lookup throws the flag stays false and the sync is
                // stopped further down.
                bool pIntegration = false;
                
                try { 
                    // Creates the registration object through its COM type and reads one add-on
                    // flag from it; the arguments and the index are passed exactly as written.
                    Type RegInfoType = typeof(BTCALL_VerX.RegInfoClass);
                     dynamic RegInfo = Activator.CreateInstance(RegInfoType);
                     RegInfo.FetchRegInfo(35, 11);
                     pIntegration = RegInfo.AddOnModuleRegistered[(short)7];
                     if (pIntegration == false)
                     {
                         reportProgress("Connected Apps module is not licensed.", true);
                     }
                } catch {
                    reportProgress("Error checking if Connected Apps module is registered.", true);
                }

                //Check if it is the designated sync computer
                bool syncComputer = true;
                // An empty SyncComputerName lets any computer sync. Otherwise the machine name
                // must match it ignoring case and surrounding spaces, so a setting of "
                // accounts-pc " matches a machine named ACCOUNTS-PC.
                if (this.iPastel.SyncComputerName != "")
                {
                    if (System.Environment.MachineName.ToUpper() != this.iPastel.SyncComputerName.Trim().ToUpper())
                    {
                        syncComputer = false;
                        this.reportProgress("This computer is not set as the sync computer.", true);
                    }
                }

                // Both checks report their own reason, and failing either one skips the whole sync
                // without touching eRefreshLog.
                if (!syncComputer || !pIntegration)
                {
                    continueProcess = false;
                }
            }

            int runningProcess = -1;
            if (continueProcess)
            {
                // This runs outside the try block, so a schema failure reaches the caller without
                // any eRefreshLog row being written.
                if (this.dbUpdated == false)
                {
                    this.upgradeDB();
                }

                try
                {
                    // When the result is -1, checkForRunningProcesses has already reported which
                    // computer holds the lock, so the method just returns.
                    runningProcess = checkForRunningProcesses("sync");
                    if (runningProcess == -1)
                        return;

                    // A store that is missing or inactive still has its lock row closed with an
                    // error, so it is not left 'Running' and does not block the next run for two
                    // hours.
                    Boolean processOk = this.loadSettings();

                    if (processOk == false)
                    {
                        reportProgress("Store " + this.comID + " is not currently set to allow syncs.", false);
                        closeProcessWithError(runningProcess, "Store " + this.comID + " is not currently set to allow syncs.");
                        return;
                    }

                    reportProgress("Process Started", true);

                    // The debtor and product refreshes fill the local tables that Upload reads, so
                    // they have to run before it; supporting data always refreshes.
                    if (this.SendCustomerData)
                        this.syncDebtors();

                    if (this.SendProductData)
                        this.syncProducts();

                    this.syncSupportingData();
                    // This always uploads both customers and inventory, whatever the Send flags
                    // are, using whatever the local tables hold.
                    this.Upload(true, true);
                    // The sync row is closed before the order import, so an order failure is
                    // logged against the separate "orders" row and not against this one.
                    closeCurrentProcess(runningProcess);

                    // Orders are imported only when product data is on. Because dbUpdated is
                    // already true here, importOrders skips its own loadSettings call.
                    if (this.SendProductData)
                        this.importOrders();
                }
                catch (Exception ex)
                {
                    //If an error ocurrs close all connections and log it in the eRefreshLog table
                    //This will only do something if a connection was opened on the current thread
                    if (DebtorUtility.debtorConn != null && DebtorUtility.debtorConn.State == ConnectionState.Open)
                        DebtorUtility.debtorConn.Close();
                    // The utility classes keep their connections in shared static fields, so an
                    // error may leave one open; each is closed here when it is open.
                    if (ProductUtility.productConn != null && ProductUtility.productConn.State == ConnectionState.Open)
                        ProductUtility.productConn.Close();
                    if (GeneralUtility.generalConn != null && GeneralUtility.generalConn.State == ConnectionState.Open)
                        GeneralUtility.generalConn.Close();

                    reportProgress("Error: " + ex.Message + " \r\n"
                        + "Source: " + ex.Source + "\r\n"
                        + "----" + "\r\n"
                        + " Exception: " + ex.InnerException + "\r\n"
                        + "----" + "\r\n"
                        + "StackTrace: " + ex.StackTrace, true);

                    // When the failure came before a lock was claimed, runningProcess is still -1
                    // and the update matches no row.
                    closeProcessWithError(runningProcess, ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Uploads from the local tables without refreshing them from the accounting package. The
        /// two flags choose whether the customer packets and the inventory packets are built. It
        /// uses the same "sync" lock, settings check and error handling as syncPastel.
        /// </summary>
        public void UploadData(bool uploadCust = true, bool uploadInventory = true)
        {
            if (this.dbUpdated == false)
            {
                this.upgradeDB();
            }

            int runningProcess = -1;
            try
            {
                runningProcess = checkForRunningProcesses("sync");
                if (runningProcess == -1)
                    return;

                Boolean processOk = this.loadSettings();
                this.dbUpdated = true;

                if (processOk == false)
                {
                    reportProgress("Store " + this.comID + " is not currently set to allow syncs.", false);
                    closeProcessWithError(runningProcess, "Store " + this.comID + " is not currently set to allow syncs.");
                    return;
                }

                // The progress message names this path as an upload-only run, so the event log
                // shows it apart from a full sync.
                reportProgress("Process Started - Upload", true);

                this.Upload(uploadCust, uploadInventory);
                closeCurrentProcess(runningProcess);
            }
            catch (Exception ex)
            {
                //If an error ocurrs close all connections and log it in the eRefreshLog table
                //This will only do something if a connection was opened on the current thread
                if (DebtorUtility.debtorConn != null && DebtorUtility.debtorConn.State == ConnectionState.Open)
                    DebtorUtility.debtorConn.Close();
                if (ProductUtility.productConn != null && ProductUtility.productConn.State == ConnectionState.Open)
                    ProductUtility.productConn.Close();
                if (GeneralUtility.generalConn != null && GeneralUtility.generalConn.State == ConnectionState.Open)
                    GeneralUtility.generalConn.Close();

                reportProgress("Error: " + ex.Message + " \r\n"
                    + "Source: " + ex.Source + "\r\n"
                    + "----" + "\r\n"
                    + " Exception: " + ex.InnerException + "\r\n"
                    + "----" + "\r\n"
                    + "StackTrace: " + ex.StackTrace, true);

                // As in syncPastel, a failure before the lock is claimed leaves runningProcess at
                // -1, so this update matches no row.
                closeProcessWithError(runningProcess, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Fetches changed customers from the API as JSON and writes each one into the accounting
        /// package. The whole list is read before any writes begin. An HTTP failure is reported and
        /// ends the method without touching eRefreshLog, and each customer's outcome is reported
        /// separately, so one failure does not stop the rest.
        /// </summary>
        private void importCustomerUpdates()
        {
            reportProgress("Importing Customer Updates", true);
            string createDebtorResult = "";

            //Get Web Result
            List<ChangedCustomers> customerUpdates = new List<ChangedCustomers>();

            using (var client = new HttpClient())
            {
                client.BaseAddress = this._APIDestination;
                // The Basic credential is the Base64 of the ASCII bytes of a fixed prefix followed
                // by user:password; ASCII encoding turns any character outside that range into
                // '?'.
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes("<S>" + this.userName + ":" + this.password);
                var authHeader = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(bytes));
                client.DefaultRequestHeaders.Authorization = authHeader;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                string path = "customers/getUpdatedCustomers/?CompanyID=" + this.comID;

                // .Result blocks the calling thread until the response arrives, since the
                // COM-facing methods are synchronous.
                HttpResponseMessage response = client.GetAsync(path).Result;
                if (response.IsSuccessStatusCode)
                {
                    string content = response.Content.ReadAsStringAsync().Result.ToString();
                    JavaScriptSerializer jSerializer = new JavaScriptSerializer();
                    customerUpdates = jSerializer.Deserialize<List<ChangedCustomers>>(content);
                    this.reportProgress(customerUpdates.Count + " customer updates found.", true);
                }
                else
                {
                    this.reportProgress("Customer Update Import failed with the following error: " + response.StatusCode + " " + response.ReasonPhrase, true);
                    return;
                }
            }


            this.reportProgress("Saving Customers to Pastel", true);
            //Step through changed debtors and import them into Pastel
            foreach (ChangedCustomers u in customerUpdates)
            {
                // Only the exact string "success" counts as imported; any other text is treated as
                // the error message and reported.
                createDebtorResult = this.iPastel.updateDebtorDetails(u);
                if (createDebtorResult == "success")
                {
                    reportProgress("Customer " + u.DebtorID + " was successfully imported into Pastel.", false);
                }
                else
                {
                    reportProgress("Customer " + u.DebtorID + " update failed with the following error: " + createDebtorResult, false);
                }
            }
        }

        /// <summary>
        /// Returns the first eSetup row with nulls replaced: DBVersion 1, LastPacked the current
        /// database time. If the table has no rows, it inserts a row with version 1 and the current
        /// time and returns matching values, so the result is never null.
        /// </summary>
        private eSetup getSetup()
        {
            eSetup setup = new eSetup();

            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                // A null LastPacked reads as "now", so a file whose stamp was never set is not
                // packed on that run.
                setup = conn.Query<eSetup>(@"select top 1 isnull(DBVersion, 1) as DBVersion, isnull(LastPacked, getdate()) as LastPacked from eSetup")
                .FirstOrDefault();

                if (setup == null)
                {
                    conn.Execute("insert into eSetup (DBVersion, LastPacked) values (1, getdate())");
                    setup = new eSetup();
                    setup.DBVersion = 1;
                    setup.LastPacked = System.DateTime.Now;
                }

                conn.Close();
            }           

            return setup;
        }

        /// <summary>
        /// Reads one eStoreDetails row with nulls replaced: empty strings for text, price list 1
        /// and false or 0 for the flags and the user. The defaults set before the query are
        /// replaced by its result, so when no row matches StoreID the method returns null, and
        /// loadSettings treats that as a store not allowed to sync.
        /// </summary>
        private eStoreDetails getSettings(int storeID)
        {
            string query = @"
SELECT Active, 
    isnull(FullStoreName, '') as FullStoreName,
    isnull(DefaultPriceList, 1) as DefaultPriceList, 
    isnull(Serial, '') as Serial, 
    isnull(SendStatementData, 0) as SendStatementData, 
    isnull(SendDashboardData, 0) as SendDashboardData, 
    isnull(AccountingUser, 0) as AccountingUser, 
    isnull(NorsaToServiceKey, '') as NorsaToServiceKey 
FROM eStoreDetails 
WHERE StoreID = @StoreID";

            eStoreDetails settings = new eStoreDetails();
            settings.Active = false;
            settings.DefaultPriceList = 1;
            settings.Serial = "";
            settings.SendDashboardData = false;
            settings.SendStatementData = false;

            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                settings = conn.Query<eStoreDetails>(query, new { StoreID = storeID })
                    .FirstOrDefault();
                conn.Close();
            }

            return settings;
        }

        /// <summary>
        /// Rebuilds the local debtor data from the accounting package. It uses two connections:
        /// conn for bulk resets and the ePastelDebtor list, and DebtorUtility.debtorConn, a shared
        /// static field the DebtorUtility methods read. Categories and reps are refreshed first,
        /// the per-run tables are then cleared, and each debtor is then added or refreshed, with
        /// its GDPR permissions and statement data when those are enabled.
        /// </summary>
        public void syncDebtors()
        {
            reportProgress("Debtor Processing Started", true);

            // DebtorUtility reads its connector from this shared field, so it has to be set before
            // any of its calls below.
            DebtorUtility.iPastel = iPastel;

            //Create new connection to vistaDB
            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                
                using (DebtorUtility.debtorConn = new VistaDBConnection(getConnString()))
                {
                    DebtorUtility.debtorConn.Open();
                
                    reportProgress("Refreshing Debtor Categories", true);
                    DebtorUtility.refreshDebtorCategories();
                                    
                    reportProgress("Refreshing Sales Reps", true);
                    DebtorUtility.refreshSalesReps();

                    //Empty all vistaDB tables
                    conn.Execute(
                        @"
DELETE FROM ePastelDebtor; 
DELETE From eDebtorStatementHeader;
DELETE From eDebtorStatementLines;

UPDATE eDebtorPermission SET ActionIND = 'D';
                    ");                    

                    //Loop through debtors and refresh their details
                    string debtorID = "";
                    string actionResult = "";

                    // Ageing runs only for the exact "Pastel" package and only when statements
                    // will be sent.
                    if (SendStatementData && this.AccountingPackage == "Pastel")
                    {
                        reportProgress("Ageing data", true);
                        DebtorUtility.runAgeing(this.pastelDataPath);
                    }

                    string previousDebtorID = "";
                    DataTable debtorTable = new DataTable();

                    // When GDPR is on and none of the other three modules are, no debtors are read
                    // at all. Every eDebtor row is flagged 'D' instead, and the delete step below
                    // is skipped.
                    if (this.iPastel.GDPRActive && !this.iPastel.MobileSalesActive && !this.iPastel.SOTActive && !this.iPastel.CustomerZoneActive)
                    {
                        conn.Execute("UPDATE eDebtor SET ActionIND = 'D' ");
                    }
                    else {
                        // The last argument is true only when statements are wanted and product
                        // data is not; for example, statements on and products off gives true,
                        // while both on gives false.
                        debtorTable = this.iPastel.getFilteredItems("Customer", "", "", false, true, false, "", "None", SendStatementData && !SendProductData ? true : false);
                        reportProgress("Syncing Debtors: " + debtorTable.Rows.Count + " items", true);

                        foreach (DataRow dr in debtorTable.Rows)
                        {
                            // Only back-to-back duplicates are skipped, since previousDebtorID
                            // holds just the last ID. Rows A, A, B process A once, but A, B, A
                            // process A twice and insert it into ePastelDebtor twice.
                            debtorID = dr[0].ToString().Trim();
                            if (debtorID == previousDebtorID)
                                continue;

                            previousDebtorID = debtorID;

                            //First add to ePastelDebtor table
                            conn.Execute("INSERT INTO ePastelDebtor VALUES (@dID)",
                                new { dID = debtorID });

                            try
                            {
                                // Existing debtors are refreshed and new ones added. Any result
                                // other than "done" is reported but does not stop the loop.
                                if (DebtorUtility.debtorDoesExist(debtorID) == true)
                                {
                                    if (this.detailedLogging) { this.reportProgress("Refreshing Debtor: " + debtorID, false); }
                                    actionResult = DebtorUtility.refreshDebtor(debtorID);
                                }
                                else
                                {
                                    if (this.detailedLogging) { this.reportProgress("Adding New Debtor: " + debtorID, false); }
                                    actionResult = DebtorUtility.addDebtor(debtorID);
                                }

                                if (actionResult != "done")
                                {
                                    this.reportProgress("Debtor " + debtorID + " was not refreshed: " + actionResult, false);
                                }
                            }
                            catch (Exception)
                            {
                                throw;
                            }

                            //Save GDPR permissions
                            if (this.iPastel.GDPRActive)
                            {
                                DebtorUtility.refreshDebtorPermission(debtorID);
                            }

                            //Save Statement Data
                            if (SendStatementData)
                            {
                                this.reportProgress("Statement data for debtor: " + debtorID, false);
                                try
                                {
                                    DebtorUtility.getStatement(debtorID);
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }

                        // Runs only in the branch that read debtors, after ePastelDebtor holds
                        // every ID seen in this run.
                        this.reportProgress("Removing deleted debtor records", true);
                        DebtorUtility.deleteOldDebtorDetails();
                    }
                    
                    DebtorUtility.debtorConn.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the local product data. It first sets every ProductUtility static field these
        /// calls read: connector, connection string, connection and API base. It then clears
        /// ePastelProduct, refreshes categories and, for "Evolution" only, price lists, and adds or
        /// refreshes each product. Outdated product data is removed at the end. The connections are
        /// opened without using blocks and are closed only at the end of the method.
        /// </summary>
        public void syncProducts()
        {
            reportProgress("Product Processing Started", true);

            string productID = "";

            ProductUtility.iPastel = iPastel;
            ProductUtility.vistaDBConnectionString = getConnString();

            //Create new connection to vistaDB
            var conn = new VistaDBConnection(getConnString());
            ProductUtility.productConn = new VistaDBConnection(getConnString());

            ProductUtility._APIDestination = this._APIDestination;
            
            ProductUtility.productConn.Open();
            conn.Open();

            //Truncate all vistaDB tables
            conn.Execute(@"DELETE FROM ePastelProduct");

            reportProgress("Refreshing Product Categories", true);
            ProductUtility.refreshProductCategories();

            if (this.AccountingPackage == "Evolution")
            {
                reportProgress("Refreshing Price Lists", true);
                ProductUtility.refreshPriceLists();
            }

            // Products are requested for the configured store, with the ordering and filter values
            // passed as literals.
            DataTable productTable = iPastel.getFilteredItems("Product", defaultStore, "", false, false, false, "Description_1", "None", false);
            reportProgress("Syncing Products: " + productTable.Rows.Count + " items", true);
            
            string updateResult = "";
            // For "Evolution" every row gets this one timestamp taken at the start. For other
            // packages it is replaced per row with the third column, so the value stored reflects
            // the accounting package's own update time.
            string updatedDateTime = DateTime.Now.ToString();

            foreach (DataRow dr in productTable.Rows)
            {
                // The product code is used as read, without the trimming the debtor loop applies.
                productID = dr[0].ToString();

                if (this.AccountingPackage != "Evolution")
                {
                    updatedDateTime = dr[2].ToString();
                }

                //First add to ePastelProduct table
                conn.Execute("INSERT INTO ePastelProduct VALUES (@sku, @updatedPastel)",
                    new { sku = productID, updatedPastel = updatedDateTime }
                );

                
                try
                {
                    // Existing products are refreshed and new ones added. A result other than
                    // "done" is reported, while an exception ends the loop.
                    if (ProductUtility.doesProductExist(productID) == true)
                    {
                        if (detailedLogging) { reportProgress("Refreshing Product: " + productID, false); }

                        updateResult = ProductUtility.refreshProduct(productID, this.defaultStore);

                        if (updateResult != "done")
                        {
                            this.reportProgress("Product " + productID + " was not refreshed: " + updateResult, false);
                        }
                       
                    }
                    else
                    {
                        if (detailedLogging) { reportProgress("Adding new product: " + productID, false); }
                        updateResult = ProductUtility.addNewProduct(productID, this.defaultStore);

                        if (updateResult != "done")
                        {
                            this.reportProgress("Product " + productID + " was not added: " + updateResult, false);
                        }
                    }

                }
                catch (Exception)
                {
                    throw;
                }

            }

            reportProgress("Removing old product records...", true);
            // Runs after ePastelProduct holds every code read in this run.
            ProductUtility.deleteOutdatedProductData();
            reportProgress("Old product records removed.", true);

            ProductUtility.productConn.Close();
            conn.Close();
        }

        /// <summary>
        /// Refreshes mobile groups and users on a GeneralUtility connection that the using block
        /// disposes when it ends.
        /// </summary>
        public void syncMobileData()
        {
            GeneralUtility.iPastel = this.iPastel;
            using (GeneralUtility.generalConn = new VistaDBConnection(getConnString()))
            {
                GeneralUtility.generalConn.Open();

                reportProgress("Refreshing Mobile Groups", true);
                GeneralUtility.refreshMobileGroups();

                reportProgress("Refreshing Mobile Users", true);
                GeneralUtility.refreshMobileUsers();
            }
        }

        /// <summary>
        /// Refreshes tax rates and mobile users through GeneralUtility, then takes whatever
        /// GeneralUtility.CompanyName holds into storeFullName.
        /// </summary>
        public void syncSupportingData()
        {
            reportProgress("Processing Supporting Data", true);

            //Set classes for pastel connectors
            GeneralUtility.iPastel = this.iPastel;
                        
            // GeneralUtility reads the API base from this shared field, so it has to be set before
            // the refresh calls below.
            GeneralUtility._APIDestination = this._APIDestination;

            using (GeneralUtility.generalConn = new VistaDBConnection(getConnString()))
            {
                GeneralUtility.generalConn.Open();

                reportProgress("Refreshing Tax Rates", true);
                //refresh tax rates
                GeneralUtility.refreshTaxRates();

                reportProgress("Refreshing Mobile Users", true);
                //refresh mobile users
                GeneralUtility.refreshMobileUsers();

                this.storeFullName = GeneralUtility.CompanyName;

                GeneralUtility.generalConn.Close();
                
            }
        }

        /// <summary>
        /// Builds and sends the upload for the store. It creates a temp folder, describes the
        /// company to the packet builder, adds the envelope, and then, on one GeneralUtility
        /// connection, uploads the store, users, tax and permissions. It then adds the chosen
        /// packets, sends them, uploads price data for "Evolution", flags the upload complete and
        /// finally updates the ActionIND values. It needs setPastelConnection to have run, and it
        /// reads the local tables that the sync steps fill.
        /// </summary>
        public void Upload(bool uploadCust = true, bool uploadInventory = true)
        {
            reportProgress("Upload Started", true);

            // The temp folder lives under the common application data folder, with a different
            // subfolder for "Evolution" than for other packages; CreateDirectory does nothing when
            // the folder already exists.
            string tempFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (this.AccountingPackage == "Evolution")
            {
                tempFilePath = tempFilePath + "\\Sage Evolution E-Business Connector\\IO\\Out\\";
            }
            else
            {
                tempFilePath = tempFilePath + "\\Integrator\\IO\\Out\\";
            }

            Directory.CreateDirectory(tempFilePath);

            // Row 0 is read without a check, so an empty company table makes the first field
            // access below throw.
            DataTable company = iPastel.getCompanyDetails();

            // The packet size is passed as a literal.
            store.SetPacketSize(200);

            //Add Company
            store.SetTempFilePath(tempFilePath);
            // Only the company name, address lines, phone, fax, registration and tax numbers come
            // from the company row; every "StringDefault", -1 and 0 argument is passed as a
            // literal.
            store.Create(this.webstoreSchemaPath, this.comID, "StringDefault", company.Rows[0]["CompanyName"].ToString().Trim(),
                                              0, "StringDefault", "StringDefault", "StringDefault",
                                              company.Rows[0]["Address1"].ToString().Trim(), company.Rows[0]["Address2"].ToString().Trim(),
                                            company.Rows[0]["Address3"].ToString().Trim(), company.Rows[0]["Address4"].ToString().Trim(), company.Rows[0]["Address5"].ToString().Trim(), "StringDefault",
                                              company.Rows[0]["Tel"].ToString().Trim(), company.Rows[0]["Fax"].ToString().Trim(), "StringDefault", "StringDefault", new System.DateTime(), -1, -1,
                                               "StringDefault", "StringDefault", "StringDefault", -1, "StringDefault", "StringDefault", -1,
                                               "StringDefault", company.Rows[0]["CompanyReg"].ToString().Trim(), company.Rows[0]["TaxNumber"].ToString().Trim(), "StringDefault", -1, -1, "StringDefault", "StringDefault", -1,
                                               0, 0, "StringDefault", "StringDefault", -1, -1, -1, "StringDefault", "StringDefault", "StringDefault", -1,
                                               -1, 0, "StringDefault", -1, -1, -1, -1,
                                               "StringDefault", "StringDefault", -1, -1);

            store.AddAdditionalParameters(false, false, false, false, -1, -1, false, -1, -1, -1, -1, -1,
                                              new DateTime(), -1, "StringDefault", 0, 0,
                                              0, 0, 0, -1, -1, "", "", "", 0, 0, 0, "", 0, -1, 0, "StringDefault", -1);

            //ADD ENVELOPE
            store.AddEnvelope(this.userName, this.password, this.destinationURL, 0, "DLL");

            //Add store to mobility system

            using (GeneralUtility.generalConn = new VistaDBConnection(getConnString()))
            {
                GeneralUtility.generalConn.Open();
                
                // uploadStore returns a status string, which is shown as progress and written to
                // the event log.
                reportProgress(GeneralUtility.uploadStore(this.comID, this.userName, this.password, 
                    this.priceList, company.Rows[0]["CompanyName"].ToString().Trim(), this.AccountingPackage,
                    this.SerialNumber, this.SendStatementData, this.SendDashboardData, this.NorsaToServiceKey,
                    company.Rows[0]["CompanyInfo1"].ToString().Trim(), company.Rows[0]["CompanyInfo2"].ToString().Trim(), company.Rows[0]["CompanyInfo3"].ToString().Trim(),
                    company.Rows[0]["CompanyInfo4"].ToString().Trim(), company.Rows[0]["CompanyInfo5"].ToString().Trim(), this.iPastel.GDPRActive), true);

                // Mobile users are uploaded for every package except "Evolution".
                if (this.AccountingPackage != "Evolution")
                {
                    reportProgress(GeneralUtility.uploadMobileUsers(this.comID, this.userName, this.password), true);
                }

                // Its return value is not used, so no progress line appears for the tax upload.
                GeneralUtility.uploadTax(this.comID, this.userName, this.password);

                reportProgress(GeneralUtility.uploadDebtorPermissions(this.comID, this.userName, this.password), true);
                                
                if (uploadInventory)
                {
                    // Replaces whatever connection ProductUtility held from syncProducts with the
                    // open one from this block.
                    ProductUtility.productConn = GeneralUtility.generalConn;

                    ProductUtility.generateProdCategoryXML(store);
                    ProductUtility.generateProductXML(store);
                    
                }

                if (uploadCust)
                {
                    // Likewise points DebtorUtility at the same open connection. The statement
                    // packet is added only when statement data is on.
                    DebtorUtility.debtorConn = GeneralUtility.generalConn;
                    DebtorUtility.generateDebtorCategoryXML(store);
                    DebtorUtility.generateSalesRepXML(store);
                    DebtorUtility.generateDebtorXML(store);
                    if (this.SendStatementData)
                    {
                        DebtorUtility.generateDebtorStatementXML(store);
                    }
                }

                //FINALISE XML PACKET
                store.Send(this.destinationURL, "Memory", tempFilePath, this.webstoreSchemaPath, "");

                // Price lists and prices for "Evolution" are uploaded after the packet send,
                // through ProductUtility calls that return status strings.
                if (this.AccountingPackage == "Evolution")
                {
                    reportProgress(ProductUtility.uploadPriceLists(this.comID, this.userName, this.password), false);
                    reportProgress(ProductUtility.uploadPrices(this.comID, this.userName, this.password), false);
                }

                // updateActionIND runs after every packet and upload call, so those calls see the
                // ActionIND flags as the sync steps left them.
                reportProgress(GeneralUtility.flagUploadComplete(this.comID, this.userName, this.password), true);
                this.reportProgress("Upload Complete", true);

                this.reportProgress("Updating ActionIND Values", true);
                GeneralUtility.updateActionIND();
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// The file is opened in NonExclusiveReadWrite mode, so the several connections this class
        /// and the utility classes hold at the same time can share it.
        /// </summary>
        private string getConnString()
        {
            return "data source='" + this.vistaDBLocationPath + "'; Open Mode=NonExclusiveReadWrite;";
        }

        /// <summary>
        /// Points at a separate VistaDB file under the user's local application data folder; in
        /// this class only removeStoreFromServer uses it.
        /// </summary>
        private string getSCServicesConnString()
        {
            string scServicesPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Sage Connected Services\\Data\\SCServices.vdb4";
            return "data source='" + scServicesPath + "'; Open Mode=NonExclusiveReadWrite;Password=SCSERVICES_DB_PASSWORD";
        }

        /// <summary>
        /// Marks the lock row Completed and stamps LastUpdated, which ends the lock for that task
        /// at once rather than after the two-hour window; an ID of -1 matches no row.
        /// </summary>
        private void closeCurrentProcess(int processID)
        {
            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                conn.Execute("UPDATE eRefreshLog SET Status = 'Completed', LastUpdated = getDate() WHERE RefreshID = @id",
                    new { id = processID });
  
            }
            if (this.AccountingPackage == "Pastel")
            {
                string message = "ProcessID: " + processID + "\nStatus: Completed";
                Integrator.LogEvent(message);
            }
        }

        /// <summary>
        /// Marks the lock row 'Completed with errors' and stores the message cut to 5000
        /// characters, the width of ErrorMessage; a 6200-character message keeps its first 5000.
        /// The same cut text goes to the event log for "Pastel".
        /// </summary>
        private void closeProcessWithError(int processID, string error)
        {
            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                conn.Execute("UPDATE eRefreshLog SET Status = 'Completed with errors', ErrorMessage = @error, LastUpdated = getDate() WHERE RefreshID = @id",
                    new { id = processID, error = (error.Length > 5000) ? error.Substring(0, 5000) : error });

            }
            if (this.AccountingPackage == "Pastel")
            {
                string errorSubString = (error.Length > 5000) ? error.Substring(0, 5000) : error;
                string message = "ProcessID: " + processID + "\nStatus: Completed with errors" + "\nError: " + "\n" + errorSubString;
                Integrator.LogEvent(message);
            }
        }

        /// <summary>
        /// Sends a stage message to the progressUpdate event and, when createEventLog is true and
        /// the package is exactly "Pastel", to the event log as well. The literal "Clear" is sent
        /// to handlers as an empty string, though the event log still receives the word itself.
        /// </summary>
        private void reportProgress(string stage, bool createEventLog)
        {
            //Create new eventlog entry
            if (createEventLog && this.AccountingPackage == "Pastel")
            {
                Integrator.LogEvent(stage);
            }

            if (progressUpdate != null)
            {
                if (stage == "Clear")
                {
                    progressLocation = "";
                }
                else
                {
                    progressLocation = stage;
                }

                // The sender is this instance, and the report is the stored progressLocation.
                progressUpdate(this, new ProgressArgs{ ProgressReport = progressLocation });
            }
        }

        /// <summary>
        /// Every ".tmp" in the name is removed, so a temp file named packet1.tmp is reported as
        /// "packet1 successfully uploaded.".
        /// </summary>
        private void store_PacketUploaded(string strTempFileName, int lngImportNumber)
        {
            this.reportProgress(strTempFileName.Replace(".tmp", "") + " successfully uploaded.", false);
        }

        /// <summary>
        /// Creates a new store on the server and, on success, makes this instance use it. It
        /// upgrades the schema if needed, writes a NewStore XML fragment from the store name, email
        /// and company address, and posts it as the StoreDetails form field to createstore.asp. It
        /// then reads the XML reply: error number 0 saves the details locally and adopts the new
        /// store ID, short name and password into comID, userName and password. Any other number is
        /// reported, and the method returns false.
        /// </summary>
        public bool createStoreOnServer()
        {
            //Make sure db is updated
            if (this.dbUpdated == false)
            {
                this.upgradeDB();
                this.dbUpdated = true;
            }

            this.reportProgress("Creating new store with the following name: " + this.storeFullName, true);

            //SETUP XML
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            // The writer fills sb, and Close below flushes it, so sb.ToString is read only after
            // the fragment is complete.
            XmlWriter writer = XmlWriter.Create(sb, settings);

            //Get company details
            DataTable company = this.iPastel.getCompanyDetails();

            writer.WriteStartElement("NewStore");
            writer.WriteAttributeString("AdminUser", "ADMIN_USER");
            writer.WriteAttributeString("AdminPass", "ADMIN_PASSWORD");
            
            writer.WriteElementString("StoreName", storeFullName);
            writer.WriteElementString("StoreEmail", storeEmail);            
            // The five company address lines map in order to AddressLine1, AddressLine2, City,
            // StateProvince and PostalCode; the remaining elements are sent as "-".
            writer.WriteElementString("AddressLine1", company.Rows[0]["Address1"].ToString());
            writer.WriteElementString("AddressLine2", company.Rows[0]["Address2"].ToString());
            writer.WriteElementString("City", company.Rows[0]["Address3"].ToString());
            writer.WriteElementString("StateProvince", company.Rows[0]["Address4"].ToString());
            writer.WriteElementString("PostalCode", company.Rows[0]["Address5"].ToString());
            writer.WriteElementString("Telephone", "-");
            writer.WriteElementString("Fax", "-");
            writer.WriteElementString("StoreURL", "-");
            writer.WriteElementString("LogoURL", "-");
            writer.WriteElementString("Colour1", "-");
            writer.WriteElementString("Colour2", "-");
            writer.WriteElementString("Colour3", "-");
            writer.WriteElementString("Colour4", "-");
            writer.WriteElementString("LongDescription", "-");
            writer.WriteEndElement();

            writer.Close();

            string response = "";
            using (WebClient client = new WebClient())
            {
                string postData = sb.ToString();
                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("StoreDetails", postData);

                // The page name is resolved against the API base. A base path ending in /api/
                // resolves to /api/createstore.asp, while one ending in /api without the slash
                // replaces that last segment and resolves to /createstore.asp.
                byte[] result = client.UploadValues(new Uri(this._APIDestination, "createstore.asp"), "POST", nvc);

                response = Encoding.UTF8.GetString(result);
            }

            EdgeXmlResponseValues vr = new EdgeXmlResponseValues();
            XmlSerializer xs = new XmlSerializer(typeof(EdgeXmlResponseValues));

            using (StringReader reader = new StringReader(response))
            {
                // The reply must deserialize as EdgeXmlResponseValues, or XmlSerializer throws and
                // the method ends with that exception.
                vr = (EdgeXmlResponseValues)xs.Deserialize(reader);
            }

            if (vr.Error.Number == 0)
            {
                // The shared GeneralUtility connection is opened here without a using block and
                // closed after saveStoreDetails.
                GeneralUtility.generalConn = new VistaDBConnection(getConnString());
                GeneralUtility.generalConn.Open();
                GeneralUtility.saveStoreDetails(vr, this.priceList, this.SerialNumber,
                    this.SendStatementData, this.SendDashboardData, this.AccountingUser,
                    this.NorsaToServiceKey);
                GeneralUtility.generalConn.Close();

                // From here on comID, userName and password describe the new store, so later
                // uploads and order imports on this instance target it.
                this.comID = vr.StoreID;
                this.userName = vr.StoreShortName;
                this.password = vr.Password;

                this.reportProgress("Store ID " + vr.StoreID + " successfully created.", true);
                return true;
            }
            else
            {
                this.reportProgress("Store create process failed with the following error: " + vr.Error.Number + " " + vr.Error.Description, true);
                return false;
            }
        }

        /// <summary>
        /// Asks validatestore.asp whether the store ID and credentials are valid by posting an
        /// empty body, with every value concatenated into the query string. The check fails only
        /// when the reply has StoreID 0 and a non-zero error number. StoreID 0 with error 0, or
        /// StoreID 12 with error 5, both count as valid. On success it can also save the reply
        /// locally.
        /// </summary>
        public bool validateStoreCredentials()
        {
            string response = "";
            using (var client = new WebClient())
            {
                this.reportProgress("Validating store " + this.comID + " (" + this.userName + ")", true);
                response = client.UploadString(new Uri(this._APIDestination, "validatestore.asp?UserName=ADMIN_USER&Password=ADMIN_PASSWORD&StoreID=" + this.comID + "&StoreUserName=" + this.userName + "&StorePassword=" + this.password), "");
            }

            EdgeXmlResponseValues vr = new EdgeXmlResponseValues();
            XmlSerializer xs = new XmlSerializer(typeof(EdgeXmlResponseValues));

            using (StringReader reader = new StringReader(response))
            {
                vr = (EdgeXmlResponseValues)xs.Deserialize(reader);
            }

            if (vr.StoreID == 0 && vr.Error.Number != 0)
            {
                reportProgress("The specified store parameters did not validate. Error: " + vr.Error.Number + ", " + vr.Error.Description, true);
                return false;
            }
            else
            {
                this.reportProgress("Store " + this.comID + " validation successful.", true);

                //Save the details to the database
                if (this.saveValidationDetails)
                {
                    this.reportProgress("Saving validation results to database", false);
                    // This connection string matches the one getConnString builds, and it is
                    // assigned to the shared GeneralUtility field that saveStoreDetails uses.
                    using (GeneralUtility.generalConn = new VistaDBConnection("data source='" + this.vistaDBLocationPath + "'; Open Mode=NonExclusiveReadWrite;"))
                    {
                        GeneralUtility.generalConn.Open();
                        GeneralUtility.saveStoreDetails(vr, this.priceList, this.SerialNumber, this.SendStatementData, this.SendDashboardData, this.AccountingUser, this.NorsaToServiceKey);
                        GeneralUtility.generalConn.Close();
                    }
                }

                reportProgress("Validation Complete", true);
                return true;
            }
        }

        /// <summary>
        /// Writes the Active flag and the current settings properties into the eStoreDetails row
        /// for comID, so the caller must set those properties first. When no row has that StoreID,
        /// nothing is updated and no row is inserted.
        /// </summary>
        public void setStoreActiveStatus(bool active)
        {
            //Make sure database is updated to fields exist
            if (this.dbUpdated == false)
            {
                this.upgradeDB();
                this.dbUpdated = true;
            }

            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                conn.Execute(@"
UPDATE eStoreDetails SET 
    Active = @active, 
    SendStatementData = @Statement,
    SendDashboardData = @Dashboard,
    Serial = @Serial,
    DefaultPriceList = @PriceList, 
    AccountingUser = @AccountingUser,
    NorsaToServiceKey = @NorsaToServiceKey
WHERE StoreID = @storeID
",
                new { 
                    active = active, 
                    storeID = this.comID, 
                    Statement = this.SendStatementData,
                    Dashboard = this.SendDashboardData,
                    Serial = this.SerialNumber,
                    PriceList = this.priceList,
                    AccountingUser = this.AccountingUser,
                    NorsaToServiceKey = this.NorsaToServiceKey
                }
                );
            }
        }        

        /// <summary>
        /// Returns false when no eStoreDetails row exists for comID, because FirstOrDefault yields
        /// the bool default.
        /// </summary>
        public bool checkStoreActiveStatus()
        {
            bool isActive = false;
            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                isActive = conn.Query<bool>(@"SELECT Active FROM eStoreDetails WHERE StoreID = @storeID",
                    new { storeID = this.comID }).FirstOrDefault();
            }

            return isActive;
        }

        /// <summary>
        /// Pulls web orders from the API and writes each into the accounting package under its own
        /// "orders" lock in eRefreshLog. Each document type is mapped to an eight-character order
        /// number and an invoice-or-not flag. Per-order results are reported without stopping the
        /// loop, but an exception stops the import, closes the lock row with the error and
        /// rethrows.
        /// </summary>
        public void importOrders()
        {
            // Captured before upgradeDB sets the flag, so an instance that starts fresh still
            // loads settings below, while a call made from syncPastel does not.
            bool settingsLoaded = this.dbUpdated;
            if (this.dbUpdated == false)
            {
                this.upgradeDB();
            }

            int runningProcess = -1;
            try
            {
                runningProcess = this.checkForRunningProcesses("orders");
                if (runningProcess == -1)
                    return;

                // Settings are loaded here only when the upgrade flag was still false on entry.
                if (settingsLoaded == false)
                {
                    Boolean processOk = this.loadSettings();
                    if (processOk == false)
                    {
                        reportProgress("Store " + this.comID + " is not currently set to allow syncs.", false);
                        closeProcessWithError(runningProcess, "Store " + this.comID + " is not currently set to allow syncs.");
                        return;
                    }
                }
                

                //Get web orders off the website and save them into the database
                reportProgress("Importing Orders", true);

                string createDebtorResult = "";
                string prefix = "";

                // Starts as an empty page, and it is replaced only when the request succeeds.
                var weborders = new Page<Order>();

                using (var client = new HttpClient())
                {
                    client.BaseAddress = this._APIDestination;
                    
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes("<S>" + this.userName + ":" + this.password);
                    var authHeader = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(bytes));
                    client.DefaultRequestHeaders.Authorization = authHeader;
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    //Get Web Result
                    string path = this.setOrderQueryString();

                    // The relative path from setOrderQueryString is resolved against the API base,
                    // and .Result blocks until the reply arrives.
                    HttpResponseMessage response = client.GetAsync(path).Result;
                                        
                    if (response.IsSuccessStatusCode)
                    {
                        string content = response.Content.ReadAsStringAsync().Result.ToString();
                        JavaScriptSerializer jSerializer = new JavaScriptSerializer();
                        weborders = jSerializer.Deserialize<Page<Order>>(content);
                        // The count shown is the server's TotalItems, while the loop imports only
                        // the Items in this reply.
                        this.reportProgress(weborders.TotalItems + " orders found.", true);
                    }
                    else
                    {
                        this.reportProgress("Order Import failed with the following error: " + response.StatusCode + " " + response.ReasonPhrase, true);
                        // An HTTP failure closes the lock row with the status code and reason
                        // before returning, so it does not hold the lock.
                        closeProcessWithError(runningProcess, response.StatusCode + " " + response.ReasonPhrase);
                        return;
                    }

                }

                bool convertToInvoice = false;
                this.reportProgress("Saving orders to Pastel", true);

                // Each number is zero-padded to six digits after a two-letter prefix: "I" gives WI
                // and converts to an invoice, "Q" gives WQ and does not, and any other type gives
                // WW and converts. Order 42 of type "Q" becomes WQ000042. A number above 999999
                // gives more than eight characters, and a non-numeric one makes Convert.ToInt32
                // throw, which stops the import in the catch block below.
                foreach (Order je in weborders.Items)
                {
                    //Pastel order numbers are 8 chars, so has to fit that requirement
                    switch (je.DocumentType)
                    {
                        case "I":
                            prefix = "WI" + string.Format("{0:000000}", Convert.ToInt32(je.OrderNumber));
                            convertToInvoice = true;
                            break;
                        case "Q":
                            prefix = "WQ" + string.Format("{0:000000}", Convert.ToInt32(je.OrderNumber));
                            convertToInvoice = false;
                            break;
                        default:
                            prefix = "WW" + string.Format("{0:000000}", Convert.ToInt32(je.OrderNumber));
                            convertToInvoice = true;
                            break;
                    }

                    // The prefixed number replaces the original on the order object, so the
                    // importer and the messages below both see it.
                    je.OrderNumber = prefix;

                    // The importer returns "success", "exists" or error text; an existing order is
                    // reported but not treated as a failure.
                    createDebtorResult = this.iPastel.importOrderFromWeb(je, "", "", this.defaultStore, "", convertToInvoice, false, this.AccountingUser);

                    if (createDebtorResult == "success")
                    {
                        this.reportProgress("Order " + je.OrderNumber + " was successfully imported into Pastel.", false);
                    }
                    else if (createDebtorResult == "exists")
                    {
                        this.reportProgress("Order " + je.OrderNumber + " already exists in Pastel.", false);
                    }
                    else
                    {
                        this.reportProgress("Order " + je.OrderNumber + " failed with the following error: " + createDebtorResult, false);
                    }
                }

                closeCurrentProcess(runningProcess);
            }
            catch (Exception ex)
            {
                // A failure before the lock is claimed leaves runningProcess at -1, so this update
                // matches no row; the exception is then rethrown.
                closeProcessWithError(runningProcess, ex.Message);
                throw;
            }

        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Decides whether the store may sync and loads its settings. It packs the VistaDB file
        /// when the last pack is more than seven days old; for example, a pack ten days ago
        /// triggers one, while a pack three days ago does not. It returns false when the store row
        /// is missing or inactive. Otherwise, for packages other than "Evolution", it copies the
        /// stored settings into the properties, then saves the current connection string and
        /// returns true.
        /// </summary>
        private Boolean loadSettings()
        {
            //eSetup
            eSetup s = getSetup();
            // getSetup always returns a row or a new object, so this branch is not reached through
            // it.
            if (s == null)
            {
                return false;
            }
            else
            {
                if (s.LastPacked < System.DateTime.Now.AddDays(-7))
                {
                    reportProgress("Packing VistaDB... ", true);
                    PackVistaDB();
                    reportProgress("Packing VistaDB - Complete.", true);
                }                
            }

            //eStoreDetails
            eStoreDetails eStore = getSettings(this.comID);
            if (eStore == null)
            {
                return false;
            }
            else if (eStore.Active == false)
            {
                return false;
            }
            else
            {
                // For "Evolution" the settings the caller set on the properties are kept as they
                // are, and the stored values are ignored.
                if (this.AccountingPackage != "Evolution")
                {
                    this.priceList = eStore.DefaultPriceList;
                    this.SerialNumber = eStore.Serial;
                    this.SendDashboardData = eStore.SendDashboardData;
                    this.SendStatementData = eStore.SendStatementData;
                    this.AccountingUser = eStore.AccountingUser;
                    this.NorsaToServiceKey = eStore.NorsaToServiceKey;
                }

                this.updateStoreConnection(this.pastelConnectionString);
                return true;
            }
        }

        /// <summary>
        /// Compacts the VistaDB file through the DDA interface, then stamps LastPacked so the next
        /// pack waits another seven days.
        /// </summary>
        private void PackVistaDB()
        {
            IVistaDBDDA dda = VistaDBEngine.Connections.OpenDDA();
            dda.PackDatabase(this.vistaDBLocationPath, null, true, null);

            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                conn.Execute("UPDATE eSetup SET LastPacked = getdate()");
                conn.Close();
            }
        }

        /// <summary>
        /// Saves the given connection string into the eStoreDetails row for comID; when no such row
        /// exists, nothing changes.
        /// </summary>
        private void updateStoreConnection(string _pastelConnectionString)
        {
            //update connection string
            using (VistaDBConnection conn = new VistaDBConnection(getConnString()))
            {
                conn.Open();
                conn.Execute("UPDATE eStoreDetails SET ConnectionString = @conn WHERE StoreID = @comID",
                    new
                    {
                        conn = _pastelConnectionString, comID = this.comID
                    }
                  );
                conn.Close();
            }
        }

        /// <summary>
        /// Builds the relative order path from the filter properties. "new" (exact) adds
        /// Action=export, a non-empty customer or rep code adds its parameter, and each date that
        /// is set is written as MM/dd/yyyy with the invariant culture. With comID 12, action "new"
        /// and customer C1 it gives
        /// documents/get/?CompanyID=12&amp;Action=export&amp;CustomerID=C1; values are appended as
        /// given, without URL encoding.
        /// </summary>
        private string setOrderQueryString()
        {
            string queryString = "documents/get/?CompanyID=" + this.comID;

            if (this.OrderAction == "new")
            {
                queryString += "&Action=export";
            }

            if (this.OrderDebtorID != "")
            {
                queryString += "&CustomerID=" + this.OrderDebtorID;
            }

            if (this.OrderRepCode != "")
            {
                queryString += "&RepCode=" + this.OrderRepCode;
            }

            if (this.OrderStartDate != null)
            {
                queryString += "&FromDate=" + String.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", this.OrderStartDate);
            }

            if (this.OrderEndDate != null)
            {
                queryString += "&ToDate=" + String.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", this.OrderEndDate);
            }

            return queryString;
        }

        /// <summary>
        /// Returns the schema statements that upgradeDB runs one at a time on separate connections.
        /// Table creation is guarded by a lookup in [database schema], and column additions by a
        /// TRY that selects the column and a CATCH that adds it when the select fails.
        /// </summary>
        private List<string> getUpdateScript()
        {
            List<string> sqlScript = new List<string>();

            // The order of this list matters. The base tables come first, and eSetup is created
            // before the script that adds LastPacked to it, and getSetup reads both columns.
            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eRefreshLog')
BEGIN
	CREATE TABLE eRefreshLog (RefreshID int IDENTITY(1,1) PRIMARY KEY, ComID int, ComputerName varchar(50), Type varchar(20), ProcessStart datetime, LastUpdated datetime, Status varchar(50), ErrorMessage varchar(5000));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eStoreDetails')
BEGIN
	CREATE TABLE eStoreDetails (StoreID int, UserName varchar(50), Password varchar(50), FullStoreName varchar(100), Active bit);
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eDebtor')
BEGIN
	CREATE TABLE eDebtor (DebtorID varchar(50), Description varchar(100), DrCategory varchar(20), DebtorName varchar(100), DelAddress1 varchar(100), DelAddress2 varchar(100), DelAddress3 varchar(100), DelAddress4 varchar(100), DelAddress5 varchar(100), PosAddress1 varchar(100), PosAddress2 varchar(100), PosAddress3 varchar(100), PosAddress4 varchar(100), PosAddress5 varchar(100), CountryCode varchar(10), MobileNo varchar(40), FaxNo varchar(40), ContactNumber varchar(40), PriceList smallint, PaymentType int, EmailID varchar(200), VatOverrideFlag varchar(10), DocDiscount float, ForcePaymentType bit, ContactName varchar(100), CustomerTerms varchar(50), CreditLimit float, CurrentBalance float, ThirtyBalance float, SixtyBalance float, NinetyBalance float, OneTwentyBalance float, OneFiftyBalance float, OneEightyBalance float, Balance float, LastInvDate datetime, LastInvAmt float, LastPayDate datetime, LastPayAmt float, DateOfData datetime, SalesPerson varchar(20), UploadAccountResearch bit, Upload bit, Blocked bit, StatementType varchar(5), EmailSalesPerson bit, CurrencyCode varchar(10), ActionIND varchar(1), FreeShipping bit, UDF001 varchar(100), AllowBusinessPaymentMethod bit, BusAccount varchar(10), TaxReference varchar(50), SalesThis01 decimal(18,6), SalesThis02 decimal(18,6), SalesThis03 decimal(18,6), SalesThis04 decimal(18,6), SalesThis05 decimal(18,6), SalesThis06 decimal(18,6), SalesThis07 decimal(18,6), SalesThis08 decimal(18,6), SalesThis09 decimal(18,6), SalesThis10 decimal(18,6), SalesThis11 decimal(18,6), SalesThis12 decimal(18,6), SalesThis13 decimal(18,6), SalesLast01 decimal(18,6), SalesLast02 decimal(18,6), SalesLast03 decimal(18,6), SalesLast04 decimal(18,6), SalesLast05 decimal(18,6), SalesLast06 decimal(18,6), SalesLast07 decimal(18,6), SalesLast08 decimal(18,6), SalesLast09 decimal(18,6), SalesLast10 decimal(18,6), SalesLast11 decimal(18,6), SalesLast12 decimal(18,6), SalesLast13 decimal(18,6));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eDebtorCategory')
BEGIN
	CREATE TABLE eDebtorCategory (CatCode varchar(20), CatDesc varchar(100), ActionIND varchar(1));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eMobileGroup')
BEGIN
	CREATE TABLE eMobileGroup (ID int, Description varchar(100), ActionIND varchar(1));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eMobileUser')
BEGIN
	CREATE TABLE eMobileUser (ID int, GUID varchar(50), Description varchar(100), Email varchar(200), Mobile varchar(40), Active bit, GroupID int, ActionIND varchar(1), SalesCode varchar(20));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'ePastelDebtor')
BEGIN
	CREATE TABLE ePastelDebtor (DebtorID varchar(50));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'ePastelProduct')
BEGIN
	CREATE TABLE ePastelProduct (Sku varchar(50));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eProduct')
BEGIN
	CREATE TABLE eProduct (Code varchar(50), [Group] varchar(20), Description varchar(100), FullDescription varchar(255), AltDescription varchar(100), VatCode varchar(10), WeightKG decimal(18,6), DateCreated datetime, AllowDiscount bit, QtyOH float, AvgCost float, LastCost float, DateOfData datetime, StoreQtyOnHand float, NextPODate datetime, UnitOfMeasure varchar(20), ShowUnitOfMeasure bit, ActionIND varchar(1), ImageActionIND varchar(1), CurrencyCode varchar(10), ImagePath varchar(255), Barcode varchar(50), PageTitle varchar(100), QtyOnPO int, Upload bit);
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eProductCategory')
BEGIN
	CREATE TABLE eProductCategory (CatCode varchar(20), CatDesc varchar(100), ActionIND varchar(1));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eProductPrice')
BEGIN
	CREATE TABLE eProductPrice (Code varchar(50), PriceLevel int, ExclPrice decimal(18,6), InclPrice decimal(18,6), ActionIND varchar(1));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eProductPromotionPrice')
BEGIN
	CREATE TABLE eProductPromotionPrice (Code varchar(50), StartDate datetime, EndDate datetime, Price decimal(18,6), ActionIND varchar(1));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eSalesRep')
BEGIN
	CREATE TABLE eSalesRep (RepCode varchar(20), RepName varchar(100), ActionIND varchar(1));
END;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eTaxRate')
BEGIN
	CREATE TABLE eTaxRate (TaxCode varchar(10), Description varchar(100), Rate float, ActionIND varchar(1));
END;
");

            // Unlike the table checks above, this lookup uses a different typeid and guards a
            // column addition to eStoreDetails.
            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 3 and name = 'WarehouseCode')
BEGIN
	ALTER TABLE eStoreDetails ADD WarehouseCode VarChar(10);
END;
");

            // Selecting a missing column fails, which sends control to the CATCH block that adds
            // it; when the column exists, the select succeeds and nothing changes.
            sqlScript.Add(@"
BEGIN TRY
   select UpdatedPastel from ePastelProduct;
END TRY
BEGIN CATCH
	ALTER TABLE ePastelProduct ADD UpdatedPastel varchar(25);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select UpdatedBySync from eProduct;
END TRY
BEGIN CATCH
	ALTER TABLE eProduct ADD UpdatedBySync datetime;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select SendStatementData from eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD SendStatementData bit;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select SendDashboardData from eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD SendDashboardData bit;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select AccountingUser from eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD AccountingUser int;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select DefaultPriceList from eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD DefaultPriceList int;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select Serial from eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD Serial VarChar(50);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select NorsaToServiceKey from eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD NorsaToServiceKey VarChar(50);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select ConnectionString from eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD ConnectionString VarChar(255);
END CATCH;
");

            // These three ALTER COLUMN statements run on every upgrade without a check. The third
            // depends on the earlier script having added UpdatedPastel, so it has to stay after
            // that one.
            sqlScript.Add(@"
ALTER TABLE eDebtorCategory ALTER COLUMN CatCode VarChar(20);
");

            sqlScript.Add(@"
ALTER TABLE eDebtor ALTER COLUMN DrCategory VarChar(20);
");

            sqlScript.Add(@"
ALTER TABLE ePastelProduct ALTER COLUMN UpdatedPastel VarChar(25);
");

            // New files get eSetup with LastPacked built in, while older files whose eSetup lacks
            // the column get it from the script further down.
            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eSetup')
BEGIN
	CREATE TABLE eSetup
	(
	DBVersion int, 
    LastPacked datetime null
	);
END;
");

            sqlScript.Add(@"
BEGIN TRY
   select AmtSellThis01 from eProduct;
END TRY
BEGIN CATCH
    ALTER TABLE eProduct ADD 
    AmtSellThis01 Decimal
    , AmtSellThis02 Decimal
    , AmtSellThis03 Decimal
    , AmtSellThis04 Decimal
    , AmtSellThis05 Decimal
    , AmtSellThis06 Decimal
    , AmtSellThis07 Decimal
    , AmtSellThis08 Decimal
    , AmtSellThis09 Decimal
    , AmtSellThis10 Decimal
    , AmtSellThis11 Decimal
    , AmtSellThis12 Decimal
    , AmtSellThis13 Decimal;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   select QtySellThis01 from eProduct;
END TRY
BEGIN CATCH
    ALTER TABLE eProduct ADD 
    QtySellThis01 Decimal
    , QtySellThis02 Decimal
    , QtySellThis03 Decimal
    , QtySellThis04 Decimal
    , QtySellThis05 Decimal
    , QtySellThis06 Decimal
    , QtySellThis07 Decimal
    , QtySellThis08 Decimal
    , QtySellThis09 Decimal
    , QtySellThis10 Decimal
    , QtySellThis11 Decimal
    , QtySellThis12 Decimal
    , QtySellThis13 Decimal;
END CATCH;
");


            // The key covers debtor, document number, type and date, so two header rows with the
            // same four values cannot both be stored.
            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eDebtorStatementHeader')
BEGIN
CREATE TABLE [eDebtorStatementHeader](
	DebtorID varchar(50) null,
	DocumentNumber varchar(100) null,
	DocumentType varchar(100) null,
	DocumentDate datetime null,
	Reference varchar(100) NULL,
	AddressLine1 varchar(100) NULL,
	AddressLine2 varchar(100) NULL,
	AddressLine3 varchar(100) NULL,
	AddressLine4 varchar(100) NULL,
	AddressLine5 varchar(100) NULL,
	AddressLine6 varchar(100) NULL,
	AddressLine7 varchar(100) NULL,
	ContactPerson varchar(50) NULL,
	ContactNumber varchar(50) NULL,
   Period  varchar(50) null,
   DueDate datetime null,
   ExclTotal decimal(18, 6) null,
   TotalTax decimal(18, 6) null,
   TotalDiscount decimal(18, 6) null,
   InclTotal decimal(18, 6) null,
   OutstandingAmt decimal(18, 6) null,
   Message1  varchar(50) null,
   Message2  varchar(50) null,
   Message3  varchar(50) null,
   ActionIND varchar(1) null,
 CONSTRAINT [PK_eDebtorStatementHeader] PRIMARY KEY CLUSTERED 
(
	[DebtorID] ASC,
	[DocumentNumber] ASC,
	[DocumentType] ASC,
	[DocumentDate] ASC
)
);
END;");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'ePriceList')
BEGIN
CREATE TABLE [ePriceList](
    PriceListID int null,
    Name varchar(50) null,
    [Default] bit null,
    ActionIND varchar(1) null,
 CONSTRAINT [PK_ePriceList] PRIMARY KEY CLUSTERED 
(
	[PriceListID] ASC
)
);
END;");

            // Statement lines are keyed by debtor, document type and number, line number and item
            // code.
            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eDebtorStatementLines')
BEGIN
	CREATE TABLE [eDebtorStatementLines](
	[DebtorID] [varchar](50) null,
	[DocumentType] [varchar](100) null,
	[DocumentNumber] [varchar](100) null,
	[LineNumber] [bigint] null,
	[ItemCode] [varchar](20) null,
	[ItemDescription] [varchar](100) null,
	[ItemQty] [decimal](18, 6) null,
	[UnitPrice] [decimal](18, 6) null,
	[TaxAmount] [decimal](18, 6) null,
	[ExclusiveAmount] [decimal](18, 6) null,
	[DiscountPercentage] [decimal](18, 0) null,
   ActionIND varchar(1) null,
CONSTRAINT [PK_eDebtorStatementLines] PRIMARY KEY CLUSTERED 
(
	[DebtorID] ASC,
	[DocumentType] ASC,
	[DocumentNumber] ASC,
	[LineNumber] ASC,
	[ItemCode] ASC
)
)
END;");

            sqlScript.Add(@"
BEGIN TRY
   SELECT Exempt FROM eDebtor;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtor ADD Exempt bit;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT ExemptRef FROM eDebtor;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtor ADD ExemptRef varchar(50);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT ClosingDate FROM eDebtorStatementHeader;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementHeader ADD ClosingDate datetime;
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT TermsMessage1 FROM eDebtorStatementHeader;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementHeader ADD TermsMessage1 varchar(150);
	ALTER TABLE eDebtorStatementHeader ADD TermsMessage2 varchar(150);
	ALTER TABLE eDebtorStatementHeader ADD TermsMessage3 varchar(150);
END CATCH;
");

            /*CHANGE MESSAGE FIELD SIZES*/
            sqlScript.Add(@"
BEGIN TRY
   SELECT Message1 FROM eDebtorStatementHeader;
   
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementHeader ADD Message1 varchar(255);
	ALTER TABLE eDebtorStatementHeader ADD Message2 varchar(255);
	ALTER TABLE eDebtorStatementHeader ADD Message3 varchar(255);
END CATCH;
");

            // Widens the three message columns to 255 characters, and an empty CATCH block ignores
            // any failure.
            sqlScript.Add(@"
BEGIN TRY
    ALTER TABLE [eDebtorStatementHeader] ALTER COLUMN [Message1] varchar(255)
    ALTER TABLE [eDebtorStatementHeader] ALTER COLUMN [Message2] varchar(255)
    ALTER TABLE [eDebtorStatementHeader] ALTER COLUMN [Message3] varchar(255)
END TRY
BEGIN CATCH
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT InclExcl FROM eDebtorStatementHeader;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementHeader ADD InclExcl varchar(15);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT RepCode FROM eDebtorStatementHeader;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementHeader ADD RepCode varchar(50);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT DiscountPercent FROM eDebtorStatementHeader;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementHeader ADD DiscountPercent decimal(6,2);
END CATCH;
");

            // Converts LineNumber to bigint on files where it was created with another type, and
            // any error is ignored.
            sqlScript.Add(@"
BEGIN TRY
    ALTER TABLE [eDebtorStatementLines] ALTER COLUMN [LineNumber] bigint;
END TRY
BEGIN CATCH
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT DiscountAmount FROM eDebtorStatementLines;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementLines ADD DiscountAmount decimal(18,6);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT UnitUsed FROM eDebtorStatementLines;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtorStatementLines ADD UnitUsed varchar(10);
END CATCH;
");

            sqlScript.Add(@"
BEGIN TRY
   SELECT CompanyInfo1 FROM eStoreDetails;
END TRY
BEGIN CATCH
	ALTER TABLE eStoreDetails ADD CompanyInfo1 varchar(50);
	ALTER TABLE eStoreDetails ADD CompanyInfo2 varchar(50);
	ALTER TABLE eStoreDetails ADD CompanyInfo3 varchar(50);
	ALTER TABLE eStoreDetails ADD CompanyInfo4 varchar(50);
	ALTER TABLE eStoreDetails ADD CompanyInfo5 varchar(50);
END CATCH;
");

            // Adds LastPacked to an eSetup created without it and stamps every row with the
            // current time, so the first loadSettings after the upgrade does not pack at once.
            sqlScript.Add(@"
BEGIN TRY
   SELECT LastPacked FROM eSetup;
END TRY
BEGIN CATCH
	ALTER TABLE eSetup ADD LastPacked datetime;
    UPDATE eSetup SET LastPacked = getdate();
END CATCH;
");

            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eDeliveryAddress')
BEGIN
	CREATE TABLE [eDeliveryAddress](
	[DeliveryAddressID] [varchar](20),
	[DebtorID] [varchar](50),
	[EmailAddress] [varchar](200),
	[Name] [varchar](150),
	[AddressLine1] [varchar](150),
	[AddressLine2] [varchar](150),
	[City] [varchar](150),
	[StateProvince] [varchar](150),
	[PostalCode] [varchar](150),
	[CountryCode] [varchar](50),
	[ContactNumber] [varchar](40),
	[ContactNumber2] [varchar](40),
    [ShippingContact] [varchar](150),
	[ShippingAddressLine1] [varchar](150),
	[ShippingAddressLine2] [varchar](150),
	[ShippingCity] [varchar](150),
	[ShippingStateProvince] [varchar](150),
	[ShippingPostalCode] [varchar](150),
	[ShippingCountryCode] [varchar](50),
	[ShippingContactNumber] [varchar](40),
	[ShippingContactNumber2] [varchar](40),
	[ActionIND] [varchar](1),
CONSTRAINT [PK_eDeliveryAddress] PRIMARY KEY CLUSTERED 
(
	[DebtorID] ASC,
	[EmailAddress] ASC
)
)
END;");

            sqlScript.Add(@"
BEGIN TRY
   SELECT DeliveryAddressID FROM eDebtor;
END TRY
BEGIN CATCH
	ALTER TABLE eDebtor ADD DeliveryAddressID varchar(30);
END CATCH;
");

            // ID is an identity key, so several permission rows can exist for one debtor and
            // permission type.
            sqlScript.Add(@"
IF NOT EXISTS (SELECT name from [database schema] WHERE  typeid = 1 and name = 'eDebtorPermission')
BEGIN
CREATE TABLE [dbo].[eDebtorPermission](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[DebtorID] [varchar](255) NOT NULL,
	[PermissionType] [int] NOT NULL,
	[ActionIND] [varchar](1) NOT NULL,
 CONSTRAINT [PK_eDebtorPermission] PRIMARY KEY CLUSTERED 
    (
	    [ID] ASC
    )
)
END;");

            return sqlScript;
        }

        /// <summary>
        /// Removes the store on the server through GeneralUtility, then deletes this store's rows
        /// from tblMobilityDataSync in the separate database that getSCServicesConnString points
        /// at. It returns true whenever neither step throws, and any exception, including a failure
        /// to open that database, reaches the caller.
        /// </summary>
        public bool removeStoreFromServer()
        {
            GeneralUtility._APIDestination = this._APIDestination;
            GeneralUtility.removeStoreOnServer(this.comID, this.userName, this.password);

            using (VistaDBConnection conn = new VistaDBConnection(getSCServicesConnString()))
            {
                try
                {
                    conn.Open();
                    conn.Execute("Delete from tblMobilityDataSync where companyid = @storeID", new { storeID = this.comID });
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return true;
        }
        #endregion
       
     

    }
}
