using System;
using System.Security.Cryptography;
using SelmeVia.Kernal.DataLayer;
using System.Runtime.InteropServices;
using System.ServiceModel.Web;
using Newtonsoft.Json.Linq;
using SelmeVia.Models;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace SelmeVia.Kernal.OTP
{
    /// <summary>
    /// Generates time based OTPs and requests their delivery by email.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),ComVisible(true),Guid("08D487B8-FE16-4B09-BE10-67040470B74D")]
    public class TOTP:ITOTP
    {
        /// <summary>
        /// Denotes the direction of the OTP life.
        /// </summary>
        public enum StepType { CurrentStep = 0, PreviouStep = -1, FutureStep = 1 };

        /// <summary>
        /// An arary containing the integer digits indicating total OTP length
        /// </summary>
        private static readonly int[] digitsPower = { 1, 10, 100, 1000, 10000, 100000, 1000000, 10000000, 100000000 };
        /// <summary>
        /// Relative path, presumably joined to a server base URL when an OTP request is sent.
        /// </summary>
        private static readonly string PasswordUrl= "Integrator/Password";
        /// <summary>
        /// The request URL for requesting OTP via Email.
        /// </summary>
        public string ReqURL;

       
        /// <summary>
        /// Always returns null as written, so callers must not rely on getting a key array back.
        /// </summary>
        private static byte[] convertStringToByteArray(string s)
        {
            return null;
        }


        /// <summary>
        /// Returns an OTP for the requesting client
        /// </summary>
        /// <param name="SiteCode"></param>
        /// <param name="time"></param>
        /// <param name="otpLength"></param>
        /// <param name="stepSize"></param>
        /// <param name="stepType"></param>
        /// <returns></returns>
        public OTPResultPackage GenerateOTP(string SiteCode, DateTime time, int otpLength, int stepSize, StepType stepType)
        {

            // Always returns null as written; callers must handle a null result instead of reading
            // OTP or ValidUntil.
            return null;
        }
        /// <summary>
        /// Requests the OTP to be sent by email.
        /// </summary>
        /// <param name="Skey"></param>
        /// <param name="emailOTP"></param>
        public void SendCodeEmail(string Skey, EmailOTP emailOTP)
        {
            
        }
    }
}
