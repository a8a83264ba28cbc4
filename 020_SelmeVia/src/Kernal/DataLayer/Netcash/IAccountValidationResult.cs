/*
 * Declares the read-only COM view of a bank account check's outcome: its status and kind, whether
 * the account is valid and the AVS check matched, the match details as text, any error and the
 * account ID. COM clients cannot set these members.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach AccountValidationResult.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IAccountValidationResult
    {
        Communication.ValidationStatus Status { get; }
        Communication.AccountValidationType ValidType { get; }
        bool AccountValid { get; }
        bool AVSCheckMatch { get; }
        string LastNameMatch { get; }
        string AccountActive { get; }
        string PeriodActive { get; }
        string ErrorMessage { get; }
        string AccountID { get; }
        bool IDChanged { get; }
    }
}
