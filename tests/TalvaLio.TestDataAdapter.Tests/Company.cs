using System;
using System.IO;
using System.Linq;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Data.Suppliers;
using Sage.PartnerAccounting.Modules;
using TalvaLio.Model;
using TalvaLio.TestAdapter;
using Xunit;

// The accounting modules keep their record handles in static fields, and the OneDrive folder is a
// process setting, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvaLio.TestDataAdapter.Tests
{
    /// <summary>
    /// A company folder (an empty record file per record class, two customers and a supplier), a
    /// OneDrive folder, and the test app adapter initialised on an in-memory object store with the
    /// OneDrive adapter as its connectivity adapter.
    /// </summary>
    public sealed class Company : Sage.PartnerAccounting.Tests.Company
    {
        public readonly string OneDrive = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "od-" + Guid.NewGuid().ToString("N"));
        public readonly MemoryObjectStore Store = new MemoryObjectStore();
        public readonly ServiceProvider Services;
        public readonly TestAppAdapter Adapter = new TestAppAdapter();
        public readonly OneDrive.ConnectivityAdapter Connectivity = new OneDrive.ConnectivityAdapter();
        public readonly TestDataset Dataset;

        public Company()
        {
            // A ledger (a bank with its cashbook, an expense account, tax type 1, project P1) and
            // the parameters the backup reads (periods, version).
            Add<GParmT>(GParmT_Fields.NumberPeriods_01, 12, GParmT_Fields.PerEDateThis_12, new DateTime(2026, 12, 31), GParmT_Fields.VERSION, (short)1234,
                GParmT_Fields.TypeDesc_01, "Receipts", GParmT_Fields.TypeDrCr_01, "D", GParmT_Fields.CBFirstEntryType_01, 1, GParmT_Fields.CBBank_01, "8400000");
            Add<FinCodeFileT>(1, 60, 2, "Bank");
            AccountT accounts = Open<AccountT>();
            ModuleHelper.Insert(new LedgerMasterT { Code = "8400000", Description = "Bank", FinancialCategory = 60 }, accounts);
            ModuleHelper.Insert(new LedgerMasterT { Code = "3000000", Description = "Expenses", FinancialCategory = 105 }, accounts);
            accounts.CLOSE_();
            Add<TParmTaxBoxDescT>(TParmTaxBoxDescT_Fields.TaxDesc_01, "Standard");
            Add<TParmT>(TParmT_Fields.TaxPercent_01, 15.0, TParmT_Fields.TaxSDate_01, new DateTime(2020, 1, 1), TParmT_Fields.TaxEDate_01, new DateTime(2030, 12, 31));
            Add<JobCodeT>(JobCodeT_Fields.JCode, "P1", JobCodeT_Fields.JDesc, "Roof", JobCodeT_Fields.JBlocked, false);
            using (Customer customers = new Customer(Path))
            {
                Assert.Equal(0, customers.Insert(new CustomerMasterT { Code = "C001", Description = "Acme", CreditLimit = 1000 }));
                Assert.Equal(0, customers.Insert(new DeliveryAddressT { CustomerCode = "C001", CustDelivCode = "", Contact = "Ann", Email = "ann@acme.example", Fax = "021 555 0199" }));
                Assert.Equal(0, customers.Insert(new CustomerMasterT { Code = "C002", Description = "Beta" }));
                Assert.Equal(0, customers.Insert(new DeliveryAddressT { CustomerCode = "C002", CustDelivCode = "", Contact = "" }));
            }
            CreditorT creditors = Open<CreditorT>();
            Assert.Equal(0, ModuleHelper.Insert(new SupplierMasterT { Code = "S001", Description = "Parts Co", Contact = "Sam" }, creditors));
            creditors.CLOSE_();

            foreach (string[] account in new[] { new[] { "D", "C001" }, new[] { "D", "C002" }, new[] { "C", "S001" } })
                Add<GdprT>(GdprT_Fields.gdprDC, account[0], GdprT_Fields.gdprCode, account[1], GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, true, GdprT_Fields.gdprTimeStamp, DateTime.Now);

            Directory.CreateDirectory(OneDrive);
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", OneDrive);
            Services = new ServiceProvider(null, Store, Connectivity);
            Connectivity.Initialise(Services);
            Adapter.Initialise(Services);
            Dataset = new TestDataset(Path, "company1", "Company 1", "", Path, "company1", false);
        }

        public IDataSyncAppService DataSync => Adapter.GetService<IDataSyncAppService>();

        public override void Dispose()
        {
            Adapter.Uninitialise();
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", null);
            base.Dispose();
            try { Directory.Delete(OneDrive, true); } catch (IOException) { }
        }
    }
}
