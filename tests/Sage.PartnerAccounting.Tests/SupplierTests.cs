/*
 * Checks the supplier module against records written straight into the company's creditor,
 * category and GDPR files. Summaries join in the category name and a combined balance, and updates
 * are written back. A supplier whose permission is false drops out of the list filtered by that
 * permission and is reported as deleted until its permission records are cleaned.
 */
using System;
using System.Linq;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Suppliers;
using Sage.PartnerAccounting.Modules;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    public class SupplierTests
    {
        [Fact]
        public void SummariesUpdateAndGdprWorkOnTheCompanyFiles()
        {
            using (Company c = new Company())
            {
                // Category 1, named Local, which the summary shows as its category description.
                c.Add<CCodeFileT>(1, 1, 2, "Local");
                CreditorT creditors = c.Open<CreditorT>();
                Assert.Equal(0, ModuleHelper.Insert(new SupplierMasterT { Code = "S001", Description = "Parts Co", Category = 1, BalanceLast01 = 40, BalanceThis03 = 2 }, creditors));
                creditors.CLOSE_();
                c.Add<GdprT>(GdprT_Fields.gdprDC, "C", GdprT_Fields.gdprCode, "S001", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, false, GdprT_Fields.gdprTimeStamp, DateTime.Now);

                using (Supplier sup = new Supplier(c.Path))
                {
                    Assert.Equal(new[] { "S001" }, sup.GetSupplierSummaryList(13, "", false, false).Select(x => x.Code));
                    SupplierSummaryT s = sup.GetSupplierSummary("S001");
                    Assert.Equal("Local", s.CategoryDescription);
                    // The two balance fields set on the record add up: 40 + 2 = 42.
                    Assert.Equal(42, s.Balance);

                    s.Email = "parts@example.com";
                    sup.Update(s);
                    Assert.Equal("parts@example.com", sup.GetSupplier("S001").Email);
                    Assert.Null(sup.GetSupplierSummary("NOPE"));

                    // Filtered by PPO365, S001 is hidden because its permission value is false.
                    Assert.Empty(sup.GetSupplierSummaryList(13, "PPO365", false, false));
                    Assert.Equal(new[] { "S001" }, sup.GetDeletedSupplierCodes("PPO365"));
                    // CleanPermissions removes S001's one PPO365 record, after which it is no
                    // longer listed as deleted.
                    Assert.Equal(1, sup.CleanPermissions("PPO365"));
                    Assert.Empty(sup.GetDeletedSupplierCodes("PPO365"));
                }
            }
        }
    }
}
