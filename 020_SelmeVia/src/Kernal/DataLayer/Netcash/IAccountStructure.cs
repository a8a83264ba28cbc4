/*
 * Declares the COM-visible shape of a bank account verification request: the caller's service key,
 * product and version, the customer, company and employee it concerns, the bank details to verify,
 * and the kind of check that AccValidationType asks for.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach AccountStructure.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IAccountStructure
    {
        string ServiceKey { get; set; }
        int ProductID { get; set; }
        string ProgramVersion { get; set; }
        string AccountID { get; set; }
        string CustomerAccount { get; set; }
        string CompanyID { get; set; }
        string EmployeeID { get; set; }
        string AVSNumber { get; set; }
        bool SA_ID { get; set; }
        string BankAccountName { get; set; }
        Communication.BankAccountType BankAccountType { get; set; }
        string BankBranchCode { get; set; }
        string BankAccountNo { get; set; }
        Communication.AccountValidationType AccValidationType { get; set; }
    }
}
