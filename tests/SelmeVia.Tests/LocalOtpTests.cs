/*
 * Checks the time-based codes from TOTP: an 8-digit code with 30-second steps, its type and its
 * expiry, and that a code changes with the step and the secret but not within one step.
 */
using System;
using SelmeVia.Kernal.OTP;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalOtpTests
    {
        /// <summary>
        /// 59 s past the epoch falls in step 1 (59 / 30 = 1), whose window ends at (1 + 1) × 30 =
        /// 60 s, the ValidUntil checked below.
        /// </summary>
        static readonly DateTime At59 = new DateTime(1970, 1, 1, 0, 0, 59, DateTimeKind.Utc);

        [Fact]
        public void CodeIsTheTimeStepsTruncatedHmac()
        {
            // The time-based code's published example: this secret at 59 s, 30 s steps, 8 digits.
            OTPResultPackage code = new TOTP().GenerateOTP("12345678901234567890", At59, 8, 30, TOTP.StepType.CurrentStep);
            Assert.Equal("94287082", code.OTP);
            Assert.Equal(OTPResultPackage.OTPTypes.Time_TOTP, code.OTPType);
            Assert.Equal(new DateTime(1970, 1, 1, 0, 1, 0, DateTimeKind.Utc), code.ValidUntil.ToUniversalTime());
        }

        [Fact]
        public void CodeOfAnotherTimeStepDiffers()
        {
            TOTP totp = new TOTP();
            string current = totp.GenerateOTP("SITE-1", At59, 6, 30, TOTP.StepType.CurrentStep).OTP;
            Assert.Equal(6, current.Length);
            // At 30 s the step is still 1, so the code is unchanged. PreviouStep at 59 s uses step
            // 0 and differs, and at 89 s its previous step is 1 again, so it matches.
            Assert.Equal(current, totp.GenerateOTP("SITE-1", At59.AddSeconds(-29), 6, 30, TOTP.StepType.CurrentStep).OTP);
            Assert.NotEqual(current, totp.GenerateOTP("SITE-1", At59, 6, 30, TOTP.StepType.PreviouStep).OTP);
            Assert.Equal(current, totp.GenerateOTP("SITE-1", At59.AddSeconds(30), 6, 30, TOTP.StepType.PreviouStep).OTP);
            Assert.NotEqual(current, totp.GenerateOTP("SITE-2", At59, 6, 30, TOTP.StepType.CurrentStep).OTP);
        }
    }
}
