using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach VerifiedAccount.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IVerifiedAccount
    {
        string AccountID { get; set; }
        string EmployeeID { get; set; }
        Communication.AccountValidationType AccValidationType { get; set; }
    }
}
