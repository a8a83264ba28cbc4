/*
 * Builds shared fixtures for integration tests. It resets a local company database, reached over
 * ODBC, to a small fixed set of customers, items, store stock and document history. It also
 * creates the local services database file with one sync row, starts a web store on a free port,
 * and configures an Integrator against these. Seed starts the database process before resetting
 * it, and Sql and Scalar open a new connection per statement. Because every test shares these rows
 * and that file, parallel test runs are turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Net;
using System.Net.Sockets;
using WebStoreService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Integrator.Tests
{
    /// <summary>The company database stand-in with a small company, the web store stand-in, and an
    /// Integrator set up as the host sets it up.</summary>
    public static class Company
    {
        /// <summary>
        /// An environment variable, when set, overrides the default port 3317.
        /// </summary>
        public static readonly string Port = Environment.GetEnvironmentVariable("PASTEL_SHIM_PORT") ?? "3317";
        public static readonly string ConnectionString = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=" + Port + ";Database=pastel;Uid=pastel;Pwd=pastel";

        /// <summary>Customers ACK001 and BLU001 are on the web with an email address, CAP001 has none,
        /// DUN001 is not on the web; items TENT01 and BAG01 are on the web, STOVE1 is not.</summary>
        public static void Seed()
        {
            // Starts the database process at most once per test process, before any SQL is sent.
            CompanyDatabaseStandIn.Start();
            // Emptying each table first makes every seed start from the same rows, whatever
            // earlier tests wrote.
            foreach (string table in new[] { "CustomerCategories", "CustomerMaster", "DeliveryAddresses", "GDPRPermissions", "HistoryHeader", "HistoryLines", "Inventory",
                "InventoryCategory", "InventoryParameters", "LedgerParameters", "MobileGroups", "MultiStore", "MultiStoreTrn", "SalesmanMaster", "TaxDescription", "TaxParameters" })
                Sql("DELETE FROM " + table);
            Sql("INSERT INTO LedgerParameters (ID, CoName, CoAddr01, CoAddr03) VALUES (1, 'Karoo Outdoor', '12 Long Street', 'Cape Town')");
            // With a 15 percent rate, the history line below at unit price 800 carries 920
            // inclusive and 120 tax.
            Sql("INSERT INTO TaxParameters (ID, TaxPercent01, TaxPercent02) VALUES (1, 15, 0)");
            Sql("INSERT INTO TaxDescription (TaxDesc01, TaxDesc02) VALUES ('Standard rate', '')");
            Sql("INSERT INTO InventoryParameters (ID) VALUES (1)");
            Sql("INSERT INTO SalesmanMaster (Code, Description) VALUES ('S1', 'Sam'), ('S2', 'Tina')");
            Sql("INSERT INTO CustomerCategories (CCCode, CCDesc) VALUES (1, 'Retail'), (2, 'Trade')");
            Sql(@"INSERT INTO CustomerMaster (CustomerCode, CustomerDesc, Category, PriceRegime, OpenItem, OverrideTax, TaxCode, LinkWeb) VALUES
                ('ACK001', 'Acker Bakery', 1, 1, 1, 0, 0, 1), ('BLU001', 'Blue Crane Traders', 2, 2, 0, 1, 2, 1), ('CAP001', 'Cape Hardware', 2, 1, 0, 0, 0, 1), ('DUN001', 'Dune Surf', 1, 1, 0, 0, 0, 0)");
            Sql(@"INSERT INTO DeliveryAddresses (CustomerCode, CustDelivCode, SalesmanCode, Contact, Telephone, Email, DelAddress01) VALUES
                ('ACK001', '', 'S1', 'Anna', '021 1', 'anna@acker.example', '5 Station Road'), ('BLU001', '', 'S2', 'Ben', '021 2', 'ben@crane.example', 'Harbour Park'),
                ('CAP001', '', 'S2', 'Carl', '021 3', '', '3 Main Road')");
            Sql("INSERT INTO GDPRPermissions (DC, Code, PermissionCode, Value) VALUES ('D', 'ACK001', 'CustomerZone', 1), ('D', 'BLU001', 'CustomerZone', 1)");
            // Dates are relative to CURDATE, so the documents are 10, 45, 5 and 3 days old on
            // whatever day the tests run.
            Sql(@"INSERT INTO HistoryHeader (DocumentType, DocumentNumber, CustomerCode, DocumentDate, Total, TotalTax, Paid) VALUES
                (3, 'IN000101', 'ACK001', CURDATE() - INTERVAL 10 DAY, 1150, 150, 0), (3, 'IN000095', 'ACK001', CURDATE() - INTERVAL 45 DAY, 460, 60, 0),
                (4, 'CN000012', 'ACK001', CURDATE() - INTERVAL 5 DAY, 230, 30, 0), (3, 'IN000102', 'BLU001', CURDATE() - INTERVAL 3 DAY, 115, 15, 1)");
            // In the second line, 2 bags at 100 less 10 percent give 180, and 15 percent of 180 is
            // the 27 tax.
            Sql(@"INSERT INTO HistoryLines (DocumentType, DocumentNumber, LineNumber, ItemCode, Description, Qty, UnitPrice, InclusivePrice, TaxAmt, DiscountPercentage) VALUES
                (3, 'IN000101', 1, 'TENT01', 'Dome tent', 1, 800, 920, 120, 0), (3, 'IN000101', 2, 'BAG01', 'Sleeping bag', 2, 100, 115, 27, 10)");
            Sql("INSERT INTO InventoryCategory (ICCode, ICDesc) VALUES ('CAMP', 'Camping')");
            Sql(@"INSERT INTO Inventory (ItemCode, Description, Category, UnitSize, DiscountType, LinkWeb, SalesTaxType) VALUES
                ('TENT01', 'Dome tent', 'CAMP', 'each', 1, 1, 1), ('BAG01', 'Sleeping bag', 'CAMP', '', 0, 1, 1), ('STOVE1', 'Gas stove', 'CAMP', 'each', 1, 0, 1)");
            Sql("INSERT INTO MultiStore (StoreCode, Description, DefaultStore) VALUES ('001', 'Main', 1), ('002', 'Branch', 0)");
            // The 150 special price runs from yesterday to ten days ahead, so it is in force
            // today; TENT01 has stock rows in both stores.
            Sql(@"INSERT INTO MultiStoreTrn (StoreCode, ItemCode, OpeningQty, QtyBuyThis01, QtySellThis01, QtyAdjustThis02, SellExcl01, SellIncl01, SellExcl02, SellIncl02,
                SpecialPriceExcl, SpecialStartDate, SpecailEndDate) VALUES
                ('001', 'TENT01', 10, 5, 3, -1, 800, 920, 720, 828, 0, NULL, NULL), ('002', 'TENT01', 4, 0, 0, 0, 800, 920, 720, 828, 0, NULL, NULL),
                ('001', 'BAG01', 20, 0, 2, 0, 200, 230, 180, 207, 150, CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 10 DAY),
                ('001', 'STOVE1', 6, 0, 0, 0, 450, 517.5, 400, 460, 0, NULL, NULL)");
        }

        public static void Sql(string sql)
        {
            using (var conn = new OdbcConnection(ConnectionString))
            {
                conn.Open();
                // Each statement gets its own connection, opened here and disposed when the using
                // block ends.
                new OdbcCommand(sql, conn).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var conn = new OdbcConnection(ConnectionString))
            {
                conn.Open();
                // ExecuteScalar gives the first column of the first row, or null when the query
                // returns no rows.
                return new OdbcCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>Connected Services' database on this machine, holding the store's sync entry.</summary>
        public static string ConnectedServices(int storeID)
        {
            // A fixed path under local application data, shared by every test on the machine.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sage Connected Services", "Data", "SCServices.vdb4");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Any earlier file is deleted, so the new database holds only this store's one row.
            if (File.Exists(file)) File.Delete(file);
            VistaDB.DDA.VistaDBEngine.Connections.OpenDDA().CreateDatabase(file, false, null);
            using (var conn = new VistaDB.Provider.VistaDBConnection("data source='" + file + "'"))
            {
                conn.Open();
                new VistaDB.Provider.VistaDBCommand("CREATE TABLE tblMobilityDataSync (CompanyID int)", conn).ExecuteNonQuery();
                // storeID is an int, so concatenating it adds only digits to the SQL.
                new VistaDB.Provider.VistaDBCommand("INSERT INTO tblMobilityDataSync (CompanyID) VALUES (" + storeID + ")", conn).ExecuteNonQuery();
            }
            return file;
        }

        public static WebStore NewWebStore()
        {
            // Port 0 lets the OS choose; the listener stops so the web store can bind that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return new WebStore(port, "ADMIN_USER", "ADMIN_PASSWORD");
        }

        /// <summary>An Integrator for the company, a fresh local database and the store's address,
        /// with its progress kept in progress.</summary>
        public static Integrator NewIntegrator(WebStore store, List<string> progress)
        {
            // A unique folder per call keeps each Integrator's local database apart.
            string folder = Path.Combine(Path.GetTempPath(), "integrator-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The connection string is written to a file in the data folder and is also set on the
            // property below.
            File.WriteAllText(Path.Combine(folder, "companydb.odbc"), ConnectionString);
            var integrator = new Integrator();
            // Each progress report is appended to the caller's list in the order it is raised.
            integrator.progressUpdate += (sender, e) => progress.Add(e.ProgressReport);
            integrator.AccountingPackage = "Pastel";
            integrator.pastelConnectionString = ConnectionString;
            integrator.pastelDataPath = folder;
            integrator.vistaDBLocationPath = Path.Combine(folder, "Integrator.vdb4");
            integrator.webstoreSchemaPath = "";
            integrator.destinationURL = store.Root;
            integrator.defaultStore = "001";
            integrator.priceList = 1;
            integrator.SendCustomerData = true;
            integrator.SendProductData = true;
            integrator.SendStatementData = true;
            integrator.OrderAction = "new";
            integrator.OrderDebtorID = "";
            integrator.OrderRepCode = "";
            integrator.storeFullName = "Karoo Outdoor Online";
            // Called last, once the connection string and data paths above are assigned.
            integrator.setPastelConnection();
            return integrator;
        }
    }
}
