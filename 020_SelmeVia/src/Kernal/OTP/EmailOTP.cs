using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelmeVia.Kernal.OTP
{
    /// <summary>
    /// An entity describing an OTP request to be delivered by email.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("AD676B0F-9DF6-4F2A-B1CD-170AF0454FBC")]
    public class EmailOTP:IEmailOTP
    {
        /// <summary>
        /// The site code indicating source of this request.
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// How large should the OTP be? The default value is usually 6
        /// </summary>
        public int OtpLength { get; set; }
        /// <summary>
        /// How long is the OTP life span? The default value is usually 60seconds
        /// </summary>
        public int StepSize { get; set; }
        /// <summary>
        /// What is the username of the concerned person whose key or OTP is required? 
        /// The person is usually kept hidden.
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Summary of the message subject to be sent by the server
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// The destination email to which the OTP should be sent to by the server.
        /// </summary>
        public string Emails{ get; set; }
        /// <summary>
        /// Display name indicating the source of this request.
        /// </summary>
        public string FromDisplayName { get; set; }
    }
}
