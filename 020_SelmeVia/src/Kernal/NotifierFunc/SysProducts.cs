using System;
using System.Linq;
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
        static readonly LocalTable<SysProduct> ProductsTable = new LocalTable<SysProduct>("tblSysProducts", "ProductID");

        static SysProduct GetSysProduct(int ProductID)
        {
            return ProductsTable.Select("[ProductID] = @p0", ProductID).Find(p => true);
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
            ProductsTable.Save(product);
            RetryProcess();
        }

        public SysProduct[] GetAllSysProducts()
        {
            return ProductsTable.Select().OrderBy(p => p.ProductID).ToArray();
        }

        /// <summary>
        /// Updates the product's latest sync date when a newer one is given.
        /// </summary>
        /// <param name="ProductID"></param>
        /// <param name="MaxSyncDateCreated"></param>
        public void UpdateSysProductMaxSyncDate(int ProductID, DateTime MaxSyncDateCreated)
        {
            SysProduct product = GetSysProduct(ProductID);
            if (GetMaxSyncDateCreated(ProductID) < MaxSyncDateCreated)
            {
                if (product != null)
                {
                    product.MaxSyncDateCreated = MaxSyncDateCreated;
                    ProductsTable.Save(product);
                }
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
