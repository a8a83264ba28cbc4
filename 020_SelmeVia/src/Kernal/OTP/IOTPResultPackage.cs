/*
 * Declares the COM-visible result of generating a one-time password: the code, its OTPTypes kind
 * and the time it stays valid until.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.OTP
{
    [Guid("E7117411-593A-4475-8A98-A13D65F535F1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOTPResultPackage
    {
        [DispId(0)]
        string OTP { get; set; }

        /// <summary>
        /// Dispatch ID 1 is not assigned in this interface; late-bound callers reach these members
        /// through 0, 2 and 3 as declared.
        /// </summary>
        [DispId(2)]
        OTPResultPackage.OTPTypes OTPType { get; set; }

        [DispId(3)]
        DateTime ValidUntil { get; set; }
    }
}
