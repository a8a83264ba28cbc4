using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach VerifiedCreditCheck.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IVerifiedCreditCheck
    {
        string CreditCheckID { get; set; }
        string EmployeeID { get; set; }
        Communication.CreditDataValidationType CCValidationType { get; set; }
    }
}
