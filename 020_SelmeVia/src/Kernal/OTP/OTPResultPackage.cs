using System;
using System.Runtime.InteropServices;
namespace SelmeVia.Kernal.OTP
{
    /// <summary>
    /// The result of an OTP generation request.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true),Guid("3BD997B9-6FD8-45F9-AFF7-2BD4D8AF2733")]
    public class OTPResultPackage:IOTPResultPackage
    {
        //Denotes the type of algoritm by which the OTP was generated.
        public enum OTPTypes
        { 
            /// <summary>
            /// The numeric values are part of the COM-visible contract, so COM clients may depend
            /// on 0 and 1; renumbering them changes what those clients read.
            /// </summary>
            Counter_HOTP=0, Time_TOTP=1
        };
        /// <summary>
        /// Enumerates the type of otp being processed.
        /// </summary>
        public OTPTypes OTPType { get; set; }
        /// <summary>
        /// The generated OTP to be kept.
        /// </summary>
        public string OTP { get; set; }
        /// <summary>
        /// The dedicated time date for which this OTP should remain valid.
        /// Also it depends on the stepsize the client would have initally 
        /// passed to the server.
        /// </summary>
        public DateTime ValidUntil { get; set; }
    }
}
