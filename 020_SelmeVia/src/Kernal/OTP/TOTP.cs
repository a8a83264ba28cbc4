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
        /// The secret's key: its text's bytes.
        /// </summary>
        private static byte[] convertStringToByteArray(string s)
        {
            return System.Text.Encoding.UTF8.GetBytes(s);
        }

        static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);


        /// <summary>
        /// Returns an OTP for the requesting client
        /// </summary>
        /// <param name="SiteCode"></param>
        /// <param name="time"></param>
        /// <param name="otpLength"></param>
        /// <param name="stepSize"></param>
        /// <param name="stepType"></param>
        /// <returns></returns>
        /// <remarks>
        /// The code of the time step (stepSize seconds since 1970) that holds the time, or of the
        /// step before or after it: HMAC-SHA1 of the step's number under the secret SiteCode,
        /// truncated to otpLength digits (at most 8). The same secret and step give the same code.
        /// </remarks>
        public OTPResultPackage GenerateOTP(string SiteCode, DateTime time, int otpLength, int stepSize, StepType stepType)
        {
            long step = (long)Math.Floor((time.ToUniversalTime() - UnixEpoch).TotalSeconds / stepSize) + (int)stepType;
            byte[] counter = BitConverter.GetBytes(step);
            if (BitConverter.IsLittleEndian) Array.Reverse(counter);
            byte[] hash;
            using (HMACSHA1 hmac = new HMACSHA1(convertStringToByteArray(SiteCode))) hash = hmac.ComputeHash(counter);
            int offset = hash[hash.Length - 1] & 0xf;
            int binary = ((hash[offset] & 0x7f) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
            return new OTPResultPackage
            {
                OTPType = OTPResultPackage.OTPTypes.Time_TOTP,
                OTP = (binary % digitsPower[otpLength]).ToString().PadLeft(otpLength, '0'),
                ValidUntil = UnixEpoch.AddSeconds((step + 1) * stepSize).ToLocalTime()
            };
        }
        /// <summary>
        /// Requests the OTP to be sent by email.
        /// </summary>
        /// <param name="Skey"></param>
        /// <param name="emailOTP"></param>
        public void SendCodeEmail(string Skey, EmailOTP emailOTP)
        {
            SelmeVia.Kernal.XID.ApiCaller.CallApiPost(ReqURL, PasswordUrl, Skey, emailOTP, null);
        }
    }
}
