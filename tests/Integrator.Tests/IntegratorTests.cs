/*
 * Test Integrator against a web store served in-process and a company database filled by
 * Company.Seed, with each progress message collected into a list. Each test seeds the database,
 * creates a WebStore and an Integrator, and creates a store on the server before doing anything
 * else. The tests cover the store's life cycle (create, validate, activate, remove) and the full
 * sync: the licence refusal, the first upload and later uploads that carry only changes. They also
 * cover refreshes run back to back, a product that fails its refresh, fractional tax amounts and
 * the import of web orders as sales orders. The Sync helper runs the refresh steps and the upload
 * directly and records whether isSyncBusy was true during the upload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using WebStoreService;
using Xunit;

namespace Integrator.Tests
{
    public class IntegratorTests
    {
        [Fact]
        public void Store_is_created_validated_activated_and_removed()
        {
            // Every figure asserted below comes from the rows this seeding writes.
            Company.Seed();
            var progress = new List<string>();
            using (WebStore web = Company.NewWebStore())
            {
                Integrator integrator = Company.NewIntegrator(web, progress);
                integrator.storeFullName = "";
                // An empty name fails with error 11 in the progress list, and no store is kept in
                // web.Stores.
                Assert.False(integrator.createStoreOnServer());
                Assert.Contains("Store create process failed with the following error: 11 A store needs a name.", progress);
                Assert.Empty(web.Stores);

                integrator.storeFullName = "Karoo Outdoor Online";
                Assert.True(integrator.createStoreOnServer());
                // Single shows that exactly one store was made; the integrator must hold that
                // account's ID, short name and password.
                StoreAccount account = web.Stores.Values.Single();
                Assert.Equal(account.StoreID, integrator.comID);
                Assert.Equal(account.ShortName, integrator.userName);
                Assert.Equal(account.Password, integrator.password);
                Assert.True(integrator.checkStoreActiveStatus());

                string password = integrator.password;
                integrator.password = "wrong";
                // A wrong password fails validation; restoring the saved one passes again.
                Assert.False(integrator.validateStoreCredentials());
                integrator.password = password;
                Assert.True(integrator.validateStoreCredentials());
                // A validation that is saved keeps the store's new service key.
                integrator.NorsaToServiceKey = "KEY-2";
                integrator.saveValidationDetails = true;
                // With saveValidationDetails set, validation writes the service key into
                // eStoreDetails in the VistaDB file at vistaDBLocationPath, which the query then
                // reads back.
                Assert.True(integrator.validateStoreCredentials());
                using (var conn = new VistaDB.Provider.VistaDBConnection("data source='" + integrator.vistaDBLocationPath + "'"))
                {
                    conn.Open();
                    Assert.Equal("KEY-2", new VistaDB.Provider.VistaDBCommand("SELECT NorsaToServiceKey FROM eStoreDetails", conn).ExecuteScalar());
                }

                integrator.setStoreActiveStatus(false);
                Assert.False(integrator.checkStoreActiveStatus());
                integrator.setStoreActiveStatus(true);
                Assert.True(integrator.checkStoreActiveStatus());

                // The path of this store's connected-services database is taken before removal;
                // afterwards its tblMobilityDataSync table must be empty and the account marked
                // deleted.
                string services = Company.ConnectedServices(integrator.comID);
                Assert.True(integrator.removeStoreFromServer());
                Assert.True(account.Deleted);
                using (var conn = new VistaDB.Provider.VistaDBConnection("data source='" + services + "'"))
                {
                    conn.Open();
                    Assert.Equal(0, new VistaDB.Provider.VistaDBCommand("SELECT COUNT(*) FROM tblMobilityDataSync", conn).ExecuteScalar());
                }
                // A removed store no longer validates.
                Assert.False(integrator.validateStoreCredentials());
            }
        }

        /// <summary>The sync's parts behind the licence check, as syncPastel runs them; the upload asks
        /// isSyncBusy while it runs.</summary>
        private static bool Sync(Integrator integrator)
        {
            integrator.syncDebtors();
            integrator.syncProducts();
            integrator.syncSupportingData();
            bool? busy = null;
            // Only the first "Upload Started" report is recorded, because the null check stops
            // later reports from overwriting busy; with no report at all busy stays null and Sync
            // returns false.
            myProgressUpdate ask = (sender, e) => { if (e.ProgressReport == "Upload Started" && busy == null) busy = integrator.isSyncBusy(); };
            integrator.progressUpdate += ask;
            integrator.UploadData();
            // The handler is removed so that it does not keep calling isSyncBusy during later
            // uploads in the same test.
            integrator.progressUpdate -= ask;
            return busy == true;
        }

        [Fact]
        public void Sync_is_refused_without_the_licence_and_behind_it_sends_the_company_then_what_changed()
        {
            Company.Seed();
            var progress = new List<string>();
            using (WebStore web = Company.NewWebStore())
            {
                Integrator integrator = Company.NewIntegrator(web, progress);
                Assert.True(integrator.createStoreOnServer());
                StoreAccount account = web.Stores[integrator.comID];

                // In the seeded company the licence check fails, so syncPastel reports it and
                // nothing reaches the store.
                integrator.syncPastel();
                Assert.Contains("Connected Apps module is not licensed.", progress);
                Assert.Equal(0, account.Imports);

                // Running the parts directly skips the licence check: busy is true during the
                // upload and false after it, with one import and one completed upload.
                Assert.True(Sync(integrator));
                Assert.False(integrator.isSyncBusy());
                Assert.Equal(1, account.Imports);
                Assert.Equal(1, account.UploadsCompleted);
                Assert.Equal(new[] { "ACK001", "BLU001" }, account.Of("Debtor").Keys.OrderBy(k => k));
                Assert.Equal(new[] { "BAG01", "TENT01" }, account.Of("Product").Keys.OrderBy(k => k));
                Assert.Equal(new[] { "001", "002" }, account.Of("DebtorCategory").Keys.OrderBy(k => k));
                Assert.Equal(new[] { "S1", "S2" }, account.Of("SalesRep").Keys.OrderBy(k => k));
                Assert.Equal(new[] { "CAMP" }, account.Of("ProductGroup").Keys);
                // Tax data and the customer permission are posted as JSON to these paths and
                // checked by substring.
                Assert.Contains("Standard rate", account.Posted["tax/post"]);
                Assert.Contains("\"PermissionType\":2", account.Posted["customers/uploadcustomerpermission"]);

                // The debtor with its main delivery address and its balances aged into periods.
                XElement acker = account.Of("Debtor")["ACK001"];
                Assert.Equal("001", (string)acker.Attribute("strDebtorCategoryID"));
                Assert.Equal("920", (string)acker.Attribute("dblBalanceCurrent"));
                Assert.Equal("460", (string)acker.Attribute("dblBalance30"));
                // A customer that is no cash account may pay on account.
                Assert.Equal("1", (string)acker.Attribute("strblnAllowBusinessPaymentMethods"));
                XElement staff = acker.Element("DebtorStaff");
                Assert.Equal("anna@acker.example", (string)staff.Attribute("strEmailAddress"));
                Assert.Equal("5 Station Road", (string)staff.Attribute("strShippingAddressLine1"));
                // Statements of the last 30 days: the invoice with its lines and the credit note.
                Assert.Equal(new[] { "CN000012 -230", "IN000101 1150", "IN000102 115" }, account.Of("DebtorStatementHeader").Values
                    .Select(h => (string)h.Attribute("strDocumentNumber") + " " + (string)h.Attribute("dblOriginalAmount")).OrderBy(s => s));
                Assert.Equal(2, account.Of("DebtorStatementLines").Count);

                XElement tent = account.Of("Product")["TENT01"];
                Assert.Equal("800", (string)tent.Attribute("dblPrice1"));
                // The inclusive price is the exclusive 800 plus 15%: 800 × 1.15 = 920.
                Assert.Equal("920", (string)tent.Element("ProductAdditional").Attribute("dblPriceIncl1"));
                Assert.Equal("150", (string)account.Of("Product")["BAG01"].Element("ProductPromotion").Attribute("dblPrice"));

                // Only what changed goes again: the new price, the item taken off the web.
                Company.Sql("UPDATE MultiStoreTrn SET SellExcl01 = 850 WHERE ItemCode = 'TENT01'");
                Company.Sql("UPDATE Inventory SET LinkWeb = 0 WHERE ItemCode = 'BAG01'");
                // Only the changes from this sync go into LastPacket: the repriced TENT01 and a
                // deletion for BAG01.
                Sync(integrator);
                Assert.Contains("Product TENT01", account.LastPacket);
                Assert.Contains("Product BAG01 deleted", account.LastPacket);
                // Groups, sales reps and categories did not change, so none of them is sent again.
                Assert.DoesNotContain(account.LastPacket, p => p.StartsWith("ProductGroup") || p.StartsWith("SalesRep") || p.StartsWith("DebtorCategory"));
                // The deletion removes BAG01 from the store's products, leaving TENT01 at its new
                // price of 850.
                Assert.Equal(new[] { "TENT01" }, account.Of("Product").Keys);
                Assert.Equal("850", (string)account.Of("Product")["TENT01"].Attribute("dblPrice1"));

                // An inactive store takes no sync.
                integrator.setStoreActiveStatus(false);
                // Imports stays 2 (one from each earlier Sync), because the inactive store refuses
                // the upload and reports why.
                integrator.UploadData();
                Assert.Contains("Store " + integrator.comID + " is not currently set to allow syncs.", progress);
                Assert.Equal(2, account.Imports);
            }
        }

        [Fact]
        public void A_change_found_by_a_refresh_is_sent_though_another_refresh_runs_before_the_upload()
        {
            Company.Seed();
            using (WebStore web = Company.NewWebStore())
            {
                Integrator integrator = Company.NewIntegrator(web, new List<string>());
                Assert.True(integrator.createStoreOnServer());
                // The changes are made after a first full sync, then two refreshes run before the
                // upload. The second refresh finds nothing new against the first, yet the tax,
                // sales rep and product group changes must still be sent.
                Sync(integrator);
                Company.Sql("UPDATE TaxDescription SET TaxDesc01 = 'Standard VAT'");
                Company.Sql("UPDATE SalesmanMaster SET Description = 'Samuel' WHERE Code = 'S1'");
                Company.Sql("UPDATE InventoryCategory SET ICDesc = 'Camping gear'");
                integrator.syncDebtors();
                integrator.syncProducts();
                integrator.syncSupportingData();
                Sync(integrator);
                StoreAccount account = web.Stores[integrator.comID];
                Assert.Contains("Standard VAT", account.Posted["tax/post"]);
                Assert.Contains("SalesRep S1", account.LastPacket);
                Assert.Contains("ProductGroup CAMP", account.LastPacket);
            }
        }

        [Fact]
        public void A_product_not_kept_in_the_default_store_is_reported_and_the_product_sync_goes_on()
        {
            Company.Seed();
            var progress = new List<string>();
            using (WebStore web = Company.NewWebStore())
            {
                Integrator integrator = Company.NewIntegrator(web, progress);
                Assert.True(integrator.createStoreOnServer());
                // No store chosen: every item on the web is read, from the company's default store.
                integrator.defaultStore = "";
                integrator.syncProducts();
                // Deleting BAG01's store row after the first refresh makes its next refresh fail;
                // the failure is reported for that item and the sync goes on to remove old
                // records.
                Company.Sql("DELETE FROM MultiStoreTrn WHERE ItemCode = 'BAG01'");
                integrator.syncProducts();
                Assert.Contains("Product BAG01 was not refreshed: Unspecified error retreiving product from Pastel", progress);
                Assert.Contains("Old product records removed.", progress);
            }
        }

        [Fact]
        public void Sync_sends_a_statement_line_with_a_fractional_amount_beside_whole_ones()
        {
            Company.Seed();
            Company.Sql("UPDATE HistoryLines SET TaxAmt = 27.5 WHERE ItemCode = 'BAG01'");
            using (WebStore web = Company.NewWebStore())
            {
                Integrator integrator = Company.NewIntegrator(web, new List<string>());
                Assert.True(integrator.createStoreOnServer());
                Sync(integrator);
                // The sort is ordinal on strings, so "120" sorts before "27.5"; the fractional
                // amount must survive beside the whole one.
                Assert.Equal(new[] { "120", "27.5" }, web.Stores[integrator.comID].Of("DebtorStatementLines").Values.Select(l => (string)l.Attribute("dblTaxAmount")).OrderBy(t => t));
            }
        }

        [Fact]
        public void Orders_become_sales_orders_with_their_customers_once()
        {
            Company.Seed();
            var progress = new List<string>();
            using (WebStore web = Company.NewWebStore())
            {
                Integrator integrator = Company.NewIntegrator(web, progress);
                Assert.True(integrator.createStoreOnServer());
                string date = DateTime.Today.ToString("yyyy-MM-dd");
                var orders = new object[]
                {
                    new { DocumentType = "O", CustomerCode = "ACK001", OrderDate = date, ContactName = "Anna", ContactNumber = "021 1", ContactMobile = "", EMail = "anna@acker.example",
                        Message = "Back door", PurchaseNumber = "PO 81", RepCode = "S1",
                        Lines = new[] { new { SKU = "TENT01", Description = "Dome tent", Qty = 2, Price = 920m, Tax = 240m, TaxCode = "01" }, new { SKU = "BAG01", Description = "Sleeping bag", Qty = 1, Price = 230m, Tax = 30m, TaxCode = "01" } } },
                    new { DocumentType = "O", CustomerCode = "", OrderDate = date, CompanyName = "Fynbos Adventures", ContactName = "Fiona", ContactNumber = "021 7", ContactMobile = "084 7", EMail = "fiona@fynbos.example",
                        Address1 = "7 Kloof Street", ShippingAddress1 = "7 Kloof Street", Message = "",
                        Lines = new[] { new { SKU = "BAG01", Description = "Sleeping bag", Qty = 4, Price = 230m, Tax = 120m, TaxCode = "01" } } },
                };
                using (var client = new HttpClient { BaseAddress = new Uri(web.Root) })
                {
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes("<S>" + integrator.userName + ":" + integrator.password)));
                    // The orders are posted straight to the web store's documents endpoint as
                    // JSON, with basic authentication built from the store's credentials.
                    client.PostAsync("documents/add/?CompanyID=" + integrator.comID, new StringContent(new JavaScriptSerializer().Serialize(orders), Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
                }

                integrator.importOrders();
                Assert.Contains("Order WW000001 was successfully imported into Pastel.", progress);
                Assert.Contains("Order WW000002 was successfully imported into Pastel.", progress);
                Assert.Equal("ACK001", Company.Scalar("SELECT CustomerCode FROM HistoryHeader WHERE DocumentType = 2 AND DocumentNumber = 'WW000001'"));
                // The total is the inclusive line prices: 2 × 920 + 1 × 230 = 2070.
                Assert.Equal(2070m, Company.Scalar("SELECT Total FROM HistoryHeader WHERE DocumentNumber = 'WW000001'"));
                // The unit price is stored exclusive: 920 less the per-unit tax of 240 / 2 = 120
                // gives 800.
                Assert.Equal(800m, Company.Scalar("SELECT UnitPrice FROM HistoryLines WHERE DocumentNumber = 'WW000001' AND ItemCode = 'TENT01'"));
                // The new customer is added with its email address on its main delivery address.
                Assert.Equal("FYN0001", Company.Scalar("SELECT CustomerCode FROM HistoryHeader WHERE DocumentNumber = 'WW000002'"));
                // The email is kept on the main delivery address, the one with an empty delivery
                // code.
                Assert.Equal("fiona@fynbos.example", Company.Scalar("SELECT Email FROM DeliveryAddresses WHERE CustomerCode = 'FYN0001' AND CustDelivCode = ''"));
                // Every order on the web store is marked processed, so a second import finds none.
                Assert.All(web.Stores[integrator.comID].Orders, o => Assert.True((bool)o["Processed"]));

                progress.Clear();
                integrator.importOrders();
                Assert.Contains("0 orders found.", progress);
                // With OrderAction empty, importOrders reaches the orders again and reports
                // WW000001 as existing; the count of document type 2 headers stays 2, so no order
                // is written twice.
                integrator.OrderAction = "";
                integrator.importOrders();
                Assert.Contains("Order WW000001 already exists in Pastel.", progress);
                Assert.Equal(2L, Convert.ToInt64(Company.Scalar("SELECT COUNT(*) FROM HistoryHeader WHERE DocumentType = 2")));

                // A new instance of the host reads the store's settings first: an inactive store takes no orders.
                integrator.setStoreActiveStatus(false);
                // The new Integrator gets the same settings file and credentials, reads the
                // store's inactive status before importing and refuses the orders.
                Integrator next = Company.NewIntegrator(web, progress);
                next.vistaDBLocationPath = integrator.vistaDBLocationPath;
                next.comID = integrator.comID; next.userName = integrator.userName; next.password = integrator.password;
                next.importOrders();
                Assert.Contains("Store " + integrator.comID + " is not currently set to allow syncs.", progress);
            }
        }
    }
}
