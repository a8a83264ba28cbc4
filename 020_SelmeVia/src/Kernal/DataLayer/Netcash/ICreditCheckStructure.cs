/*
 * Declares the COM-visible shape of a credit check request: the caller's service key, product and
 * version, the business (trading name, registration number) and reason code, the customer, company
 * and employee, and the person checked (ID number, name, surname), with the kind of check in
 * CCValidationType.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach CreditCheckStructure.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ICreditCheckStructure
    {
        string ServiceKey { get; set; }
        int ProductID { get; set; }
        string ProgramVersion { get; set; }
        string CreditCheckID { get; set; }
        string TradingName { get; set; }
        string RegistrationNumber { get; set; }
        string ReasonCode { get; set; }
        string CustomerAccount { get; set; }
        string CompanyID { get; set; }
        string EmployeeID { get; set; }
        string IDNumber { get; set; }
        string Name { get; set; }
        string Surname { get; set; }
        Communication.CreditDataValidationType CCValidationType { get; set; }
    }
}
