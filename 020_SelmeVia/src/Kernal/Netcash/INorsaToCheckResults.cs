using System;
using VistaDB.DDA;
using VistaDB.Provider;
using VistaDB;

namespace SelmeVia.Kernal.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach NorsaToCheckResults.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface INorsaToCheckResults
    {
        SelmeVia.Kernal.DataLayer.Netcash.VerifiedCreditCheck[] GetVerifiedCreditCheck(DateTime startDate);
        string[] GetChangedEmployeeIDs(DateTime startDate);
    }
}
