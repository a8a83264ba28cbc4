using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Web;
using System.Runtime.Serialization.Json;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.DataLayer;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.Data;

namespace SelmeVia.Kernal.NotifierFunc
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public partial class SysProducts:ISysProducts
    {
        const string ProductsTable = "tblSysProducts";

        const string CreateProductsTableSql = "CREATE TABLE [tblSysProducts] ([ProductID] int NOT NULL PRIMARY KEY, [SerialNo] nvarchar(50) NULL, [AppVersion] nvarchar(20) NULL, "
            + "[Comment] nvarchar(255) NULL, [MaxSyncDateCreated] datetime NOT NULL)";

        static T UseProducts<T>(System.Func<System.Data.Common.DbConnection, T> action)
        {
            return LocalTables.Use(ProductsTable, CreateProductsTableSql, action);
        }

        static SysProduct GetSysProduct(int ProductID)
        {
            return UseProducts(conn => LocalTables.Select<SysProduct>(conn, ProductsTable, LocalTables.Values("ProductID", ProductID), null)).Find(p => true);
        }

        /// <summary>
        /// Stores the product's serial, version and comment (its sync date kept), then sends the
        /// pending product updates.
        /// </summary>
        public void AddUpdateProduct(int ProductID,string SerialNo, 
                string AppVersion, string Comment)
        {
            SysProduct stored = GetSysProduct(ProductID);
            SysProduct product = stored ?? new SysProduct { ProductID = ProductID };
            product.SerialNo = SerialNo;
            product.AppVersion = AppVersion;
            product.Comment = Comment;
            UseProducts(conn => stored != null ? LocalTables.Update(conn, ProductsTable, DataUtility.CopyValuesFrom(product), "ProductID") : LocalTables.Insert(conn, ProductsTable, DataUtility.CopyValuesFrom(product)));
            RetryProcess();
        }

        public SysProduct[] GetAllSysProducts()
        {
            return UseProducts(conn => LocalTables.Select<SysProduct>(conn, ProductsTable, new OrderedTable(), "[ProductID]")).ToArray();
        }

        /// <summary>
        /// Updates the product's latest sync date when a newer one is given.
        /// </summary>
        /// <param name="ProductID"></param>
        /// <param name="MaxSyncDateCreated"></param>
        public void UpdateSysProductMaxSyncDate(int ProductID, DateTime MaxSyncDateCreated)
        {
            if (GetMaxSyncDateCreated(ProductID) < MaxSyncDateCreated)
            {
                UseProducts(conn => LocalTables.Update(conn, ProductsTable, LocalTables.Values("MaxSyncDateCreated", MaxSyncDateCreated, "ProductID", ProductID), "ProductID"));
                // The update is queued first, then the retry pass sends it together with any
                // earlier pending calls.
                SerialRegistration.CallUpdateProduct("UpdateSysProduct", ProductID, MaxSyncDateCreated);
                SerialRegistration.RetryProcess();
            }
        }
        
        /// <summary>
        /// The product's latest sync date; DateTime.MinValue for a product not stored.
        /// </summary>
        public DateTime GetMaxSyncDateCreated(int ProductID)
        {
            SysProduct product = GetSysProduct(ProductID);
            return product == null ? new DateTime() : product.MaxSyncDateCreated;
        }
    }
}
