/*
 * Checks that SysProducts keeps one row per product number and updates that row in place. The
 * stored sync date moves only to a later date.
 */
using System;
using System.Linq;
using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalProductsTests : LocalDataFolder
    {
        [Fact]
        public void ProductsAreKeptAndTheirSyncDateOnlyMovesOn()
        {
            SysProducts products = new SysProducts();
            products.AddUpdateProduct(15, "SN-15", "17.1", "Partner");
            products.AddUpdateProduct(3, "SN-3", "5.2", "Payroll");
            products.UpdateSysProductMaxSyncDate(15, new DateTime(2024, 3, 1));
            products.AddUpdateProduct(15, "SN-15", "17.2", "Partner");
            // Product 15 was updated to 17.2 rather than added again, and it is listed after
            // product 3.
            Assert.Equal(new[] { "5.2", "17.2" }, products.GetAllSysProducts().Select(p => p.AppVersion));
            products.UpdateSysProductMaxSyncDate(15, new DateTime(2024, 1, 1));
            // The earlier date passed above is ignored. An unknown product gives
            // DateTime.MinValue.
            Assert.Equal(new DateTime(2024, 3, 1), products.GetMaxSyncDateCreated(15));
            Assert.Equal(DateTime.MinValue, products.GetMaxSyncDateCreated(99));
        }
    }
}
