/*
 * Declares the COM-visible shape of one payment record. It holds who is paid (customer, company,
 * employee and bank details), the amount and date, the beneficiary's reference and contact
 * details, and the fields that are filled as the record is validated, sent and checked for status.
 */
using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach PaymentRec2.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPaymentRec2
    {
        string PaymentRecID { get; set; }
        int ProductID { get; set; }
        string BatchID { get; set; }
        string ProgramVersion { get; set; }
        string CustomerAccount { get; set; }
        string PayrollReferenceID { get; set; }
        string EmployeeID { get; set; }
        string CompanyID { get; set; }
        string AccountName { get; set; }
        /// <summary>
        /// BankDetailType and BankAccountType are plain shorts here, while IAccountStructure types
        /// BankAccountType as Communication.BankAccountType.
        /// </summary>
        short BankDetailType { get; set; }
        string BankAccountName { get; set; }
        short BankAccountType { get; set; }
        string BankBranchCode { get; set; }
        string BankAccountNo { get; set; }
        /// <summary>
        /// Amounts are doubles, so COM clients see them as floating-point numbers rather than a
        /// currency type.
        /// </summary>
        double PaymentAmount { get; set; }
        DateTime PaymentDate { get; set; }
        string BeneficiaryReference { get; set; }
        string Email { get; set; }
        string CellNo { get; set; }
        string ErrorMessage { get; set; }
        string ServiceKey { get; set; }
        bool Validated { get; set; }
        bool Verified { get; set; }
        /// <summary>
        /// The N_ members keep a transaction's date, type, ID, description, amount, symbol and VAT
        /// as separate fields.
        /// </summary>
        DateTime N_TransactionDate { get; set; }
        string N_TransactionType { get; set; }
        string N_Transactionid { get; set; }
        string N_Description { get; set; }
        double N_Amount { get; set; }
        string N_Symbol { get; set; }
        double N_VAT { get; set; }
        DateTime DateSent { get; set; }
        DateTime StatusCheckDate { get; set; }
        string PayUser { get; set; }
        string ExtraField302 { get; set; }
        string ExtraField303 { get; set; }
        /// <summary>
        /// DateCreated has only a getter, so COM clients can read it but not set it; every other
        /// member of this interface can be read and written.
        /// </summary>
        DateTime DateCreated { get; }
    }
}
