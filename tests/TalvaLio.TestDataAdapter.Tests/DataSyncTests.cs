/*
 * Runs every data-sync query of the test app adapter over the Company fixture and checks the JSON
 * rows, the schemas and the delta behaviour. Sync is the shared driver: it reads each query once.
 * Given an earlier run's results, it passes each query's StateAfter back in as the starting state,
 * so a second run reports only what changed since. The tests change customers, suppliers and
 * consent records through the accounting modules before or between runs. They then compare row
 * ids, which Ids sorts so the order the queries return does not matter.
 */
using System.Collections.Generic;
using System.Linq;
using BTCALL_VerX;
using Newtonsoft.Json.Linq;
using Sage.PartnerAccounting.Modules;
using TalvaLio.Model;
using Xunit;

namespace TalvaLio.TestDataAdapter.Tests
{
    public class DataSyncTests
    {
        /// <summary>
        /// Results are keyed by query name. A null before, or a query missing from it, starts that
        /// query with a null state, which is the full first read.
        /// </summary>
        private static Dictionary<string, DataQueryResult> Sync(Company company, Dictionary<string, DataQueryResult> before)
        {
            var results = new Dictionary<string, DataQueryResult>();
            foreach (IDataQuery query in company.DataSync.GetExtractor().GetQueries())
            {
                QueryDeltaState state = before != null && before.TryGetValue(query.Name, out DataQueryResult last) ? last.StateAfter : null;
                results.Add(query.Name, DataQueryResult.Read(query, new DataContext(company.Services, company.Dataset, query), state));
            }
            return results;
        }

        /// <summary>
        /// Pulls the given key from each object of a JSON array as a string and sorts the values,
        /// so comparisons ignore row order.
        /// </summary>
        private static string[] Ids(string jsonArray, string key = "id") => JArray.Parse(jsonArray).Select(o => (string)o[key]).OrderBy(x => x).ToArray();

        [Fact]
        public void EachQueryGivesTheCompanyRowsWithItsSchemaAndASecondRunOnlyTheChanges()
        {
            using (var company = new Company())
            {
                Dictionary<string, DataQueryResult> first = Sync(company, null);
                // The extractor offers 22 queries here. Each must report schema properties even
                // when it returns no rows.
                Assert.Equal(22, first.Count);
                Assert.All(first.Values, r => Assert.NotEmpty(r.Schema.Properties));
                Assert.Equal(new[] { "C001", "C002" }, Ids(first["customer"].NewJsonArray, "code"));
                Assert.Equal("Acme", (string)JArray.Parse(first["customer"].NewJsonArray)[0]["description"]);
                Assert.Equal("ZAR", (string)JArray.Parse(first["customer"].NewJsonArray)[0]["financial.currency"]);
                Assert.Equal(new[] { "S001" }, Ids(first["supplier"].NewJsonArray, "code"));
                // Contact ids carry the side as a prefix, C- for a customer and S- for a supplier,
                // so a code used in both ledgers gives distinct ids.
                Assert.Equal(new[] { "C-C001", "C-C002", "S-S001" }, Ids(first["contact"].NewJsonArray));
                // The bank ledger account appears under bank, not under account, so account lists
                // only the expense account.
                Assert.Equal(new[] { "3000000" }, Ids(first["account"].NewJsonArray));
                Assert.Equal(new[] { "8400000" }, Ids(first["bank"].NewJsonArray));
                Assert.Equal(15m, (decimal)JArray.Parse(first["tax"].NewJsonArray)[0]["rate"]);
                Assert.Equal(new[] { "P1" }, Ids(first["project"].NewJsonArray));
                // The company row's id is the company folder path.
                Assert.Equal(new[] { company.Path }, Ids(first["company"].NewJsonArray));

                using (var customers = new Customer(company.Path))
                {
                    var acme = customers.GetCustomerSummary("C001");
                    acme.Description = "Acme Ltd";
                    // UpdatedOn is moved to now so that the change falls after the state saved by
                    // the first run.
                    acme.UpdatedOn = System.DateTime.Now;
                    customers.Update(acme);
                }
                Dictionary<string, DataQueryResult> second = Sync(company, first);
                // A changed customer comes back among the existing rows, not the new ones, and it
                // carries the new description.
                Assert.Empty(JArray.Parse(second["customer"].NewJsonArray));
                Assert.Equal(new[] { "C001" }, Ids(second["customer"].ExistingJsonArray, "code"));
                Assert.Equal("Acme Ltd", (string)JArray.Parse(second["customer"].ExistingJsonArray)[0]["description"]);
                // Entities that did not change report a Count of zero on the second run.
                Assert.All(new[] { "supplier", "project", "accountStatus" }, name => Assert.Equal(0, second[name].Count));
                // These queries give the time of the run as lastModified (a customer's contact, the
                // company, ledger accounts, banks, taxes, settings), so their rows count as changed on every run.
                Assert.Equal(new[] { "C-C001", "C-C002" }, Ids(second["contact"].ExistingJsonArray));
                // For these queries every counted row is an existing row, because each run
                // restamps them.
                Assert.All(new[] { "account", "bank", "company", "setting", "tax" }, name => Assert.Equal(second[name].Count, JArray.Parse(second[name].ExistingJsonArray).Count));
            }
        }

        [Fact]
        public void BlockedAccountsGoOutInactiveAndADeletedCustomerGoesOutUnderItsCode()
        {
            using (var company = new Company())
            {
                using (var customers = new Customer(company.Path))
                {
                    var beta = customers.GetCustomerSummary("C002");
                    beta.Blocked = true;
                    customers.Update(beta);
                }
                CreditorT creditors = company.Open<CreditorT>();
                Assert.Equal(0, ModuleHelper.Insert(new Sage.PartnerAccounting.Data.Suppliers.SupplierMasterT { Code = "S002", Description = "Old Co", Blocked = true }, creditors));
                creditors.CLOSE_();
                company.Add<GdprT>(GdprT_Fields.gdprDC, "C", GdprT_Fields.gdprCode, "S002", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, true, GdprT_Fields.gdprTimeStamp, System.DateTime.Now);
                // Consent kept for an account that is no longer there: the customer was deleted.
                company.Add<GdprT>(GdprT_Fields.gdprDC, "D", GdprT_Fields.gdprCode, "C009", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, true, GdprT_Fields.gdprTimeStamp, System.DateTime.Now);

                Dictionary<string, DataQueryResult> result = Sync(company, null);
                var customerRows = JArray.Parse(result["customer"].NewJsonArray).ToDictionary(o => (string)o["code"]);
                Assert.True((bool)customerRows["C001"]["status.active"]);
                // A blocked account is sent with status.active false; C001 and S001 are not
                // blocked and stay active.
                Assert.False((bool)customerRows["C002"]["status.active"]);
                // C009 exists only as a consent record, so it comes out as a customer row keyed by
                // that code and marked isDeleted.
                Assert.True((bool)customerRows["C009"]["isDeleted"]);
                var supplierRows = JArray.Parse(result["supplier"].NewJsonArray).ToDictionary(o => (string)o["code"]);
                Assert.True((bool)supplierRows["S001"]["status.active"]);
                Assert.False((bool)supplierRows["S002"]["status.active"]);
            }
        }

        [Fact]
        public void ACustomerAndASupplierWithTheSameCodeAreTwoNewContacts()
        {
            using (var company = new Company())
            {
                CreditorT creditors = company.Open<CreditorT>();
                Assert.Equal(0, ModuleHelper.Insert(new Sage.PartnerAccounting.Data.Suppliers.SupplierMasterT { Code = "C001", Description = "Acme Supplies" }, creditors));
                creditors.CLOSE_();

                Dictionary<string, DataQueryResult> first = Sync(company, null);
                // A customer and a supplier sharing code C001 become two contacts, C-C001 and
                // S-C001, beside the fixture's two others.
                Assert.Equal(new[] { "C-C001", "C-C002", "S-C001", "S-S001" }, Ids(first["contact"].NewJsonArray));
            }
        }
    }
}
