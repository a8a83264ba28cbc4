/*
 * Declares the COM-visible settings for emailing a one-time password: recipients, sender display
 * name, code length, site code, step size, subject and user. Late-bound COM callers bind to the
 * fixed Guid and to DispId values 0 to 6, so renumbering them breaks existing callers.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.OTP
{
    [Guid("D6CA5956-1217-46A5-864C-AD931A43B2B6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEmailOTP
    {
        [DispId(0)]
        string Emails { get; set; }

        [DispId(1)]
        string FromDisplayName { get; set; }

        [DispId(2)]
        int OtpLength { get; set; }

        [DispId(3)]
        string SiteCode { get; set; }

        [DispId(4)]
        int StepSize { get; set; }

        [DispId(5)]
        string Subject { get; set; }

        [DispId(6)]
        string User { get; set; }
    }
}
