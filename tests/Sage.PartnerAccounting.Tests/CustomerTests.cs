/*
 * Tests the customer module against a temporary company folder: each test builds the same three
 * seeded accounts with MakeCompany, then opens its own Customer, and often a Lookup or raw record
 * handle, on that folder. The checks cover summary lists, the summary's balances and credit,
 * writing a summary back to both the master and delivery address records, the lookup cache's
 * edit-time refresh, GDPR permission filters, unknown codes, record locks and the binary layout of
 * the debtor struct. Every test disposes the Company, which deletes the folder, so no test sees
 * another's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Modules;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    public class CustomerTests
    {
        private static Company MakeCompany()
        {
            Company c = new Company();
            // Category code 1 is described as "Retail"; C001 is given Category 1 below, and the
            // summary table later resolves that description by the code.
            c.Add<DCodeFileT>(1, 1, 2, "Retail");
            using (Customer cust = new Customer(c.Path))
            {
                Assert.Equal(0, cust.Insert(new CustomerMasterT { Code = "C001", Description = "Acme", Category = 1, CreditLimit = 1000, BalanceLast01 = 100, BalanceThis01 = 50, BalanceThis02 = 25 }));
                // The address with an empty delivery code is the one read back by
                // GetDeliveryAddress("C001", "") and whose Email the summary shows; C002 gets no
                // address at all.
                Assert.Equal(0, cust.Insert(new DeliveryAddressT { CustomerCode = "C001", CustDelivCode = "", Email = "acme@example.com", Contact = "Ann" }));
                Assert.Equal(0, cust.Insert(new CustomerMasterT { Code = "C002", Description = "Beta" }));
            }
            return c;
        }

        [Fact]
        public void SummariesListsAndUpdateWorkOnTheCompanyFiles()
        {
            using (Company c = MakeCompany())
            using (Customer cust = new Customer(c.Path))
            {
                // With an empty permission code both accounts are listed; the list's order isn't
                // relied on, so the codes are sorted before comparing.
                var list = cust.GetCustomersSummaryList(13, "", false, false);
                Assert.Equal(new[] { "C001", "C002" }, list.Select(x => x.Code).OrderBy(x => x));

                CustomerSummaryT s = cust.GetCustomerSummary("C001", "", 1);
                Assert.Equal("acme@example.com", s.Email);
                // The seeded amounts give 100 brought from last year plus 50 for this year's first
                // balance slot, which is 150; the second slot's 25 is not in it at period 1. The
                // credit limit of 1000 less 150 gives 850.
                Assert.Equal(150, s.CurrentBalance);
                Assert.Equal(850, s.AvailableCredit);

                s.Description = "Acme Ltd";
                s.Email = "ltd@example.com";
                // One Update of the summary is expected to write both records: the description to
                // the master record and the email to the delivery address.
                cust.Update(s);
                Assert.Equal("Acme Ltd", cust.GetCustomer("C001").Description);
                Assert.Equal("ltd@example.com", cust.GetDeliveryAddress("C001", "").Email);
                Assert.Equal("Retail", cust.GetCustomersSummaryTable().Select("Code = 'C001'")[0]["CategoryDescription"]);
                // Every write stamps the last-edit parameter of the account.
                Assert.NotNull(new Parameters(c.Path).GetLastEditRecord(Parameters.enmLinkTypes.ltCustomers, "C001"));
            }
        }

        [Fact]
        public void LookupCacheRefreshesOnlyAccountsEditedAfterItWasLoaded()
        {
            using (Company c = MakeCompany())
            using (Customer cust = new Customer(c.Path))
            using (Lookup look = new Lookup(cust, Lookup.enmLookupType.Customers, "Code"))
            {
                var columns = new List<string> { "Description" };
                // This first search fills the cache, so its load time can be backdated below.
                Assert.Equal(1, look.GetMatching(columns, Lookup.enmSearchType.Wildcard, "Beta").Rows.Count);
                // The cache is taken as loaded at 15:00; Beta is edited an hour before that, Acme an hour after.
                DateTime loaded = DateTime.Today.AddHours(15);
                object cache = typeof(Lookup).GetField("_cache", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(look);
                // Private members are set by reflection, so renaming _cache or LastCacheTime
                // breaks this test at run time rather than at compile time.
                cache.GetType().GetField("LastCacheTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cache, loaded);
                foreach (var edit in new[] { Tuple.Create("C002", "Beta Two", -1), Tuple.Create("C001", "Acme Ltd", 1) })
                {
                    CustomerSummaryT s = cust.GetCustomerSummary(edit.Item1, "", 13);
                    s.Description = edit.Item2;
                    cust.Update(s);
                    // The stamp set here replaces the one that Update just wrote, so each
                    // account's edit time is the one the test chooses: C002 an hour before the
                    // load time, C001 an hour after.
                    new Parameters(c.Path).SetLastUpdate(Parameters.enmLinkTypes.ltCustomers, edit.Item1, loaded.AddHours(edit.Item3));
                }

                Assert.Equal("C001", look.GetMatching(columns, Lookup.enmSearchType.Wildcard, "Acme Ltd").Rows[0]["Code"]);
                // C002's stamp is older than the cache, so the cache keeps "Beta" and the search
                // for the new name finds nothing, which comes back as null rather than an empty
                // table.
                Assert.Null(look.GetMatching(columns, Lookup.enmSearchType.Wildcard, "Beta Two"));
            }
        }

        [Fact]
        public void GdprPermissionsDecideListedDeletedAndCleanedAccounts()
        {
            using (Company c = MakeCompany())
            {
                c.Add<GdprT>(GdprT_Fields.gdprDC, "D", GdprT_Fields.gdprCode, "C001", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, true, GdprT_Fields.gdprTimeStamp, DateTime.Now);
                c.Add<GdprT>(GdprT_Fields.gdprDC, "D", GdprT_Fields.gdprCode, "C002", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, false, GdprT_Fields.gdprTimeStamp, DateTime.Now);
                c.Add<GdprT>(GdprT_Fields.gdprDC, "D", GdprT_Fields.gdprCode, "GONE", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, true, GdprT_Fields.gdprTimeStamp, DateTime.Now);
                using (Customer cust = new Customer(c.Path))
                {
                    // The last argument picks the side: false lists the accounts that granted the
                    // permission (C001), true those that refused it (C002). GONE has no account,
                    // so it is in neither list.
                    Assert.Equal(new[] { "C001" }, cust.GetCustomersSummaryList(13, "PPO365", false, false).Select(x => x.Code));
                    Assert.Equal(new[] { "C002" }, cust.GetCustomersSummaryList(13, "PPO365", false, true).Select(x => x.Code));
                    // Refused permission, or a permission for an account that no longer exists.
                    Assert.Equal(new[] { "C002", "GONE" }, cust.GetDeletedCustomerCodes("PPO365").OrderBy(x => x));
                    // One permission record is cleaned; afterwards C002 no longer counts as
                    // deleted, while GONE still does.
                    Assert.Equal(1, cust.CleanPermissions("PPO365"));
                    Assert.Equal(new[] { "GONE" }, cust.GetDeletedCustomerCodes("PPO365"));
                }
            }
        }

        [Fact]
        public void UnknownCustomerIsNotFound()
        {
            using (Company c = MakeCompany())
            using (Customer cust = new Customer(c.Path))
            {
                Assert.Null(cust.GetCustomer("NOPE"));
                Assert.Null(cust.GetCustomerSummary("NOPE"));
                // Updating an unknown code returns 0, the same value a successful update gives.
                Assert.Equal(0, cust.Update(new CustomerSummaryT { Code = "NOPE" }));
            }
        }

        [Fact]
        public void UpdateOfARecordLockedElsewhereIsRefusedWith84()
        {
            using (Company c = MakeCompany())
            using (Customer cust = new Customer(c.Path))
            {
                // Another handle reads C001 with a no-wait lock (BTOP.MINUS, BT_GET_EQUAL).
                DebtorT other = c.Open<DebtorT>();
                // The key is padded to six characters.
                Assert.Equal(0, other.SNG_NO_WAIT_LOCK(-1, 5, "C001  "));
                CustomerMasterT m = cust.GetCustomer("C001");
                m.Description = "Changed";
                // While the other handle holds the lock, the update is refused and the stored
                // description stays "Acme".
                Assert.Equal((int)ModuleHelper.enmBtStatus.btsRecordIsLocked, cust.Update(m));
                Assert.Equal("Acme", cust.GetCustomer("C001").Description);
                other.CLOSE_();
                // Closing the other handle releases its lock, so the same unchanged record object
                // now updates.
                Assert.Equal(0, cust.Update(m));
                Assert.Equal("Changed", cust.GetCustomer("C001").Description);
            }
        }

        [Fact]
        public void DebtorRecordKeepsItsBinaryAmountsThroughTheStruct()
        {
            // A balance of 100 is 8 bytes of a double, six of them zero; the first balance slot is at byte 48.
            byte[] raw = new byte[System.Runtime.InteropServices.Marshal.SizeOf(typeof(CustomerMasterT.structDebtor))];
            BitConverter.GetBytes(100.0).CopyTo(raw, 48);
            // Turning the buffer into the struct and back has to give the same bytes, so the
            // struct's layout keeps the double at byte 48.
            Assert.Equal(raw, ModuleHelper.TypeToBuffer(ModuleHelper.BufferToType(raw, typeof(CustomerMasterT.structDebtor))));
        }
    }
}
