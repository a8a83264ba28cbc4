/*
 * Declares COM-visible one-time password generation from a site code, a time, a code length and a
 * step size with its StepType, plus sending a code by email with EmailOTP settings.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.OTP
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("85FFD72C-372E-4FF7-8657-A9B41BF3E52C")]
    public interface ITOTP
    {
        OTPResultPackage GenerateOTP(string SiteCode, DateTime time, int otpLength, int stepSize, TOTP.StepType stepType);

        void SendCodeEmail(string Skey, EmailOTP emailOTP);
    }
}
