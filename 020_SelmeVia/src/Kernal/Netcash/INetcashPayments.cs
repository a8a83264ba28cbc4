/*
 * Declares the COM-visible store of PaymentRec2 records. It can add, fetch, update and delete
 * single records, and delete by company or employee. It lists all, unsent, sent, or by company or
 * employee records, and gives a count of unsent ones and new GUID strings.
 */
using System;
using VistaDB.DDA;
using VistaDB.Provider;
using VistaDB;

namespace SelmeVia.Kernal.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach NetcashPayments.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface INetcashPayments
    {
        string CreateNewGuid();
        int UnsentPaymentCount { get; }
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 AddPayment(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 paym);
        /// <summary>
        /// The ID is an object, so a COM client may pass any variant type here.
        /// </summary>
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 GetPayment(object PaymentRecID);
        int DeletePayment(object PaymentRecID);
        int DeleteAllCompanyPayments(string CompanyID);
        int DeleteAllEmployeePayments(string EmployeeID);
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPayments();
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllUnSentPayments();
        /// <summary>
        /// COM sees this overload under a suffixed name, since type libraries have no overloads.
        /// </summary>
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllUnSentPayments(int ProductID, string ServiceKey);
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllSentPayments();
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPaymentsByCompanyID(string CompanyID);
        SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPaymentsByEmployeeID(string EmployeeID);
        void UpdatePayment(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 paym);
        void UpdatePayments(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] pays);
    }
}
