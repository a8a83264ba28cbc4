/*
 * Declares storage of product records addressed by ProductID: add-or-update, list all, and read or
 * write the MaxSyncDateCreated value for one product.
 */
using System;
using SelmeVia.Kernal.DataLayer.NotifierFunc;

namespace SelmeVia.Kernal.NotifierFunc
{
    public interface ISysProducts
    {
        void AddUpdateProduct(int ProductID, string SerialNo, string AppVersion, string Comment);
        SysProduct[] GetAllSysProducts();
        void UpdateSysProductMaxSyncDate(int ProductID, DateTime MaxSyncDateCreated);
        DateTime GetMaxSyncDateCreated(int ProductID);
    }
}
