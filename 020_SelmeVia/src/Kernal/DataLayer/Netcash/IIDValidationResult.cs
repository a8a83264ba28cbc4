/*
 * Declares the read-only COM view of an ID number verification: its status and validity, the
 * verification code with its description, the matched names, a deceased date kept as text, any
 * error and the record's ID.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach IDValidationResult.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IIDValidationResult
    {
        Communication.ValidationStatus Status { get; }
        bool IDValid { get; }
        string IDVCode { get; }
        string IDVCodeDescription { get; }
        string MatchingName { get; }
        string MatchingSurname { get; }
        string DeceasedDate { get; }
        string ErrorMessage { get; }
        string ID_ID { get; }
        bool IDChanged { get; }
    }
}
