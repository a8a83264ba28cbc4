/*
 * Declares the read-only COM view of a credit check's outcome: its status, the raw result bytes,
 * any error, the check's ID and the identity match details. DeceasedDate here is a DateTime, while
 * IIDValidationResult keeps it as text.
 */
using System.Runtime.InteropServices;
using System;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// The interface through which COM clients reach CreditDataValidationResult.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ICreditDataValidationResult
    {
        Communication.ValidationStatus Status { get; }
        byte[] Result { get; }
        string ErrorMessage { get; }
        string CreditCheckID { get; }
        string IDVCode { get; }
        string IDVCodeDescription { get; }
        string MatchingName { get; }
        string MatchingSurname { get; }
        DateTime DeceasedDate { get; }
        bool IDChanged { get; }
    }
}
