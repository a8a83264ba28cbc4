/*
 * Builds the throwaway setup every engine test runs in: a company folder with empty record files
 * and a few records, a OneDrive folder named by an environment variable, a SQLite storage file,
 * and the engine loaded from the engine folder. The constructor seeds the records, sets the
 * variable and calls Start. Stop and Start can then be paired to bring up a new engine over the
 * same storage file, and Dispose stops the engine, clears the variable and deletes the whole
 * folder. VerbStore is an in-memory connectivity adapter that hands down a set verb array,
 * collects uploaded results and can be switched to fail uploads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Data.Suppliers;
using Sage.PartnerAccounting.Modules;
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.TestAdapter;
using Xunit;

// The accounting modules keep their record handles in static fields, and the OneDrive folder, the
// current storage and the active engine are process settings, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvaLio.Engine.Tests
{
    /// <summary>
    /// A company folder (two customers and a supplier), a OneDrive folder, a storage file and the
    /// engine over the engine folder bin/TorlaLin with the test app adapter (012) and the OneDrive
    /// adapter (009) it finds there.
    /// </summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// The TorlaLin folder next to the test's output folder, resolved to a full path.
        /// </summary>
        public static readonly string EngineFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "TorlaLin"));
        public const string AppId = "TalvaLio.TestAppAdapter";
        public const string ConId = "TalvaLio.OneDrive";

        /// <summary>
        /// Each Site gets its own folder under temp, named by a GUID in its 32-digit form without
        /// dashes, so no two sites share files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        public readonly string Company, OneDrive, DatabasePath;
        public readonly TestDataset Dataset;
        public DataExchangeCoreEngine Engine { get; private set; }

        public Site()
        {
            Company = Path.Combine(Folder, "company");
            OneDrive = Path.Combine(Folder, "onedrive");
            DatabasePath = Path.Combine(Folder, "engine.db");
            Directory.CreateDirectory(Company);
            Directory.CreateDirectory(OneDrive);
            // Every concrete BtRecord type in that assembly gets an empty file of its FileName in
            // the company folder; types with an empty FileName are skipped.
            foreach (Type t in typeof(BtRecord).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BtRecord)) && !t.IsAbstract))
            {
                string name = ((BtRecord)Activator.CreateInstance(t)).FileName;
                if (name != "") File.WriteAllText(Path.Combine(Company, name), "");
            }
            // The parameters the queries and the backup read (periods, version).
            GParmT parameters = new GParmT();
            // The record's own FileName is joined onto the company folder before OPEN_ opens it.
            parameters.FileName = Path.Combine(Company, parameters.FileName);
            parameters.OPEN_();
            parameters.set_Field(GParmT_Fields.NumberPeriods_01, 12);
            parameters.set_Field(GParmT_Fields.PerEDateThis_12, new DateTime(2026, 12, 31));
            parameters.set_Field(GParmT_Fields.VERSION, (short)1234);
            // INSERT's status is cast to int and zero is taken as success here, as with each
            // insert below.
            Assert.Equal(0, (int)parameters.INSERT());
            parameters.CLOSE_();
            using (Customer customers = new Customer(Company))
            {
                foreach (var code in new[] { "C001", "C002" })
                {
                    // Each customer gets a master record and a delivery address with an empty
                    // delivery code; C001 is described as Acme and C002 as Beta.
                    Assert.Equal(0, customers.Insert(new CustomerMasterT { Code = code, Description = code == "C001" ? "Acme" : "Beta" }));
                    Assert.Equal(0, customers.Insert(new DeliveryAddressT { CustomerCode = code, CustDelivCode = "", Contact = "" }));
                }
            }
            CreditorT creditors = new CreditorT();
            creditors.FileName = Path.Combine(Company, creditors.FileName);
            creditors.OPEN_();
            // The supplier goes in through ModuleHelper.Insert over the CreditorT, which is opened
            // first and closed after.
            Assert.Equal(0, ModuleHelper.Insert(new SupplierMasterT { Code = "S001", Description = "Parts Co" }, creditors));
            creditors.CLOSE_();
            // The customers and the supplier consent to being shared (the queries leave out the others).
            foreach (string[] account in new[] { new[] { "D", "C001" }, new[] { "D", "C002" }, new[] { "C", "S001" } })
            {
                // A fresh GdprT is opened for each account; the first element of the pair fills
                // gdprDC and the second gdprCode.
                GdprT consent = new GdprT();
                consent.FileName = Path.Combine(Company, consent.FileName);
                consent.OPEN_();
                consent.set_Field(GdprT_Fields.gdprDC, account[0]);
                consent.set_Field(GdprT_Fields.gdprCode, account[1]);
                consent.set_Field(GdprT_Fields.gdprPermissionCode, "PPO365");
                consent.set_Field(GdprT_Fields.gdprValue, true);
                consent.set_Field(GdprT_Fields.gdprTimeStamp, DateTime.Now);
                Assert.Equal(0, (int)consent.INSERT());
                consent.CLOSE_();
            }
            // The OneDrive folder is handed over through this process-wide variable, which Dispose
            // clears.
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", OneDrive);
            // The dataset's code, company1, is the folder that uploads and backups go under.
            Dataset = new TestDataset(Company, "company1", "Company 1", "", Company, "company1", false);
            Start();
        }

        /// <summary>Starts the engine over the storage file (again, after Stop).</summary>
        public void Start()
        {
            // The adapters' assemblies are the ones this test references, loaded before the engine looks.
            Assert.NotNull(typeof(TestAppAdapter).Assembly);
            // Each Start opens the same storage file again, so state written before a Stop is
            // there after the next Start.
            SQLiteStorage storage = SQLiteStorage.GetNewInstance(DatabasePath);
            // The engine looks for adapters in the AppAdapters and ConnectivityAdapters subfolders
            // of the engine folder.
            Engine = new DataExchangeCoreEngine(new DataExchangeRealServiceProvider(storage),
                Path.Combine(EngineFolder, "AppAdapters"), Path.Combine(EngineFolder, "ConnectivityAdapters"), null);
        }

        /// <summary>
        /// Disposes only the engine; Start must run again before any member that goes through
        /// Engine is used.
        /// </summary>
        public void Stop() => Engine.Dispose();

        /// <summary>
        /// These look up the current engine's services on each access, so after a restart they
        /// return the new engine's instances.
        /// </summary>
        public SQLiteStorage Storage => Engine.GetService<SQLiteStorage>();
        public IAppAdapter App => Engine.GetInitializedAppAdapter(AppId);
        public IDataSyncAppService DataSync => App.GetService<IDataSyncAppService>();
        public IConnectivityAdapter Con => Engine.GetInitializedConnectivityAdapter(ConId);

        /// <summary>Runs the engine's data sync of the company with the given (default: OneDrive) connectivity adapter, keeping its job state.</summary>
        public DataSyncJob Sync(IConnectivityAdapter con = null, IDataset dataset = null)
        {
            // con and dataset default to the OneDrive adapter and the site's company.
            var job = new DataSyncJob(Engine, DataSync, con ?? Con, dataset ?? Dataset);
            // RunRecorded keeps the run's state in storage, which is what EngineLauncher's state
            // and the task mutex checks read; an exception from the run reaches the caller.
            EngineLauncher.RunRecorded(Storage, AppId, AdapterJobType.DataSync, job.Dataset, job.Run);
            return job;
        }

        public void RenameCustomer(string code, string description)
        {
            using (var customers = new Customer(Company))
            {
                // Reads the customer summary, changes its description and UpdatedOn, and writes it
                // back.
                var customer = customers.GetCustomerSummary(code);
                customer.Description = description;
                customer.UpdatedOn = DateTime.Now;
                customers.Update(customer);
            }
        }

        public string CustomerDescription(string code)
        {
            using (var customers = new Customer(Company))
                return customers.GetCustomerSummary(code).Description;
        }

        public void Dispose()
        {
            Engine.Dispose();
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", null);
            // An IOException while deleting the folder is ignored, so cleanup can't fail the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>A store that hands down the given verbs and keeps the results uploaded to it.</summary>
    public class VerbStore : ConnectivityAdapter
    {
        /// <summary>
        /// The JSON text handed down unchanged by both download overloads; an empty array by
        /// default.
        /// </summary>
        public string Verbs = "[]";
        /// <summary>
        /// When set, every upload throws an IOException before any result is kept.
        /// </summary>
        public bool Down;
        /// <summary>
        /// Collects every result of every upload, in arrival order.
        /// </summary>
        public readonly List<IResult> Uploaded = new List<IResult>();

        protected override string OnGetId() => "VerbStore";
        protected override string OnGetName() => "Verb store";
        protected override string OnGetDescription() => "";
        /// <summary>
        /// Each upload and download context is a new wrapper over this same store, so they all
        /// share Verbs, Down and Uploaded.
        /// </summary>
        protected override Task<IDataSyncUploadContext> OnCreateUpload(DataContext context) => Task.FromResult((IDataSyncUploadContext)new Upload(this));
        protected override Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context) => Task.FromResult((IDataSyncDownloadContext)new Download(this));

        private class Upload : DataSyncUploadContext
        {
            private readonly VerbStore _store;
            public Upload(VerbStore store) => _store = store;
            protected override Task OnUploadResults(IEnumerable<IResult> results)
            {
                if (_store.Down)
                    throw new IOException("The store is down.");
                _store.Uploaded.AddRange(results);
                return Task.FromResult(0);
            }
        }

        private class Download : DataSyncDownloadContext
        {
            private readonly VerbStore _store;
            public Download(VerbStore store) => _store = store;
            protected override Task<string> OnDownloadVerbs() => Task.FromResult(_store.Verbs);
            protected override Task<string> OnDownloadVerbs(string source) => Task.FromResult(_store.Verbs);
        }
    }
}
