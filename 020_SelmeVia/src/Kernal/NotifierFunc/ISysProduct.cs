/*
 * Declares an internal, read-write product record: its ID, serial, version, comment and latest
 * sync creation date.
 */
using System;

namespace SelmeVia.Kernal.NotifierFunc
{
    internal interface ISysProduct
    {
        int ProductID { get; set; }
        string SerialNo { get; set; }
        string AppVersion { get; set; }
        string Comment { get; set; }
        DateTime MaxSyncDateCreated { get; set; }
    }
}
