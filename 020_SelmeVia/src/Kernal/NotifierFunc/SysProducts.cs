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
        public void AddUpdateProduct(int ProductID,string SerialNo, 
                string AppVersion, string Comment)
        {
            // None of the arguments are used; only pending retries are run.
            RetryProcess();
        }

        public SysProduct[] GetAllSysProducts()
        {
            // Always an empty array, never null.
            return new SysProduct[] {};
        }

        /// <summary>
        /// Updates the product's latest sync date when a newer one is given.
        /// </summary>
        /// <param name="ProductID"></param>
        /// <param name="MaxSyncDateCreated"></param>
        public void UpdateSysProductMaxSyncDate(int ProductID, DateTime MaxSyncDateCreated)
        {
            // GetMaxSyncDateCreated returns DateTime.MinValue, so any later date passes this check
            // and the update is always sent.
            if (GetMaxSyncDateCreated(ProductID) < MaxSyncDateCreated)
            {
                // The update is queued first, then the retry pass sends it together with any
                // earlier pending calls.
                SerialRegistration.CallUpdateProduct("UpdateSysProduct", ProductID, MaxSyncDateCreated);
                SerialRegistration.RetryProcess();
            }
        }
        
        public DateTime GetMaxSyncDateCreated(int ProductID)
        {
            // DateTime.MinValue, the default date.
            return new DateTime();
        }
    }
}
