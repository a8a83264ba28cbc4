/*
 * Holds one product record: a numeric ID, serial number, application version, comment and a sync
 * timestamp. All are plain get/set properties with no checks, exposed to COM only through
 * ISysProduct.
 */
using System;
using SelmeVia.Kernal.NotifierFunc;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SysProduct : ISysProduct
    {
        int productID;
        string serialNo;
        string appVersion;
        string comment;
        /// <summary>
        /// Starts as DateTime.MinValue until set, so a new record reports that value as its latest
        /// sync date.
        /// </summary>
        DateTime maxSyncDateCreated;
        public int ProductID { get { return productID; } set { productID = value; } }
        public string SerialNo { get { return serialNo; } set { serialNo = value; } }
        public string AppVersion { get { return appVersion; } set { appVersion = value; } }
        public string Comment { get { return comment; } set { comment = value; } }
        public DateTime MaxSyncDateCreated { get { return maxSyncDateCreated; } set { maxSyncDateCreated = value; } }
    }
}
