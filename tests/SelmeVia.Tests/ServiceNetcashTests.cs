using System;
using System.Linq;
using System.Text;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer.Netcash;
using SelmeVia.Kernal.Netcash;
using Xunit;

namespace SelmeVia.Tests
{
    [Collection("SelmeViaServices")]
    public class ServiceNetcashTests
    {
        readonly Communication comm = new Communication();

        [Fact]
        public void BankAccountsAreVerifiedOrFoundInvalidAndLogged()
        {
            string company = Guid.NewGuid().ToString();
            AccountValidationResult verified = comm.ValidateVerifyBankAccount(ServiceFixture.Key, null, "C1", company, "E1", "8001015009087", true, "J Smith", Communication.BankAccountType.Current_Checking, "250655", "6200-1234-567", Communication.AccountValidationType.Verification);
            Assert.Equal(Communication.ValidationStatus.Verified, verified.Status);
            Assert.True(verified.AccountValid && verified.AVSCheckMatch);
            Assert.Equal("Y", verified.LastNameMatch);
            AccountValidationResult unknown = comm.ValidateVerifyBankAccount(ServiceFixture.Key, null, "C1", company, "E2", "8001015009087", true, "J Smith", Communication.BankAccountType.Savings, "250655", "111", Communication.AccountValidationType.ValidationOnly);
            Assert.Equal(Communication.ValidationStatus.ValidatedNotVerified, unknown.Status);
            Assert.False(unknown.AccountValid);
            Assert.Contains("No account", unknown.ErrorMessage);
            Assert.Equal(verified.AccountID, comm.GetBankAccountResult2("J Smith", "8001015009087", true, Communication.BankAccountType.Current_Checking, "250655", "6200-1234-567", Communication.AccountValidationType.Verification).AccountID);
            Assert.Equal(2, new NetCashLogs().GetAllAccountsLogs().Count(l => l.CompanyID == company && l.Validated));
            Assert.Contains("E1", new NorsaToCheckResults().GetChangedEmployeeIDs(DateTime.Today));
        }

        [Fact]
        public void AFileUnderAnUnknownServiceKeyIsRefusedAndTheCheckStaysPending()
        {
            AccountValidationResult result = new NetcashChecks().ValidateVerifyBankAccountADV(new AccountStructure { ServiceKey = "NOT-A-KEY", BankAccountName = "J Smith", BankBranchCode = "250655", BankAccountNo = "62001234567" });
            Assert.Equal(Communication.ValidationStatus.PendingValidation, result.Status);
            Assert.StartsWith("ERROR", result.ErrorMessage);
        }

        [Fact]
        public void CreditAndIDChecksGiveTheServicesReportAndAreLogged()
        {
            CreditDataValidationResult credit = comm.CreditCheck(ServiceFixture.Key, null, "C1", "CO1", "E1", "8001015009087", "John", "Smith", Communication.CreditDataValidationType.CreditCheck);
            Assert.Equal(Communication.ValidationStatus.Verified, credit.Status);
            Assert.Equal("Score 712\nNo judgements", Encoding.UTF8.GetString(credit.Result));
            comm.CreditCheck(ServiceFixture.Key, null, "C1", "CO1", "E2", "7506150123080", "Mary", "Jones", Communication.CreditDataValidationType.IDOnly);
            CreditDataValidationResult id = comm.GetIDCreditCheck("7506150123080", "Mary", "Jones");
            Assert.Equal("2", id.IDVCode);
            Assert.Equal(new DateTime(2020, 5, 1), id.DeceasedDate);
            Assert.Empty(id.Result);
            Assert.Contains(new NetCashLogs().GetAllIDVerDataLogs(), l => l.IDNumber == "7506150123080" && l.IDValid && l.IDVCode == "2");
            Assert.Contains("No check", comm.GetIDCreditCheck("8001015009087", "John", "Smith").ErrorMessage);
        }

        [Theory]
        [InlineData("8001015009087", null)]
        [InlineData("800101500908", "13 digits")]
        [InlineData("9102305009081", "birth date")]
        [InlineData("8001015009287", "citizenship")]
        [InlineData("8001015009088", "check digit")]
        public void SAIDNumbersAreCheckedForLengthDateCitizenshipAndCheckDigit(string id, string error)
        {
            IDValidationResult result = comm.ValidateSAIDNumber(id);
            Assert.Equal(error == null, result.IDValid);
            if (error != null) Assert.Contains(error, result.ErrorMessage);
        }

        [Theory]
        [InlineData(Communication.CreditCardType.Visa, "4111 1111 1111 1111", 2099, null)]
        [InlineData(Communication.CreditCardType.MasterCard, "5500000000000004", 2099, null)]
        [InlineData(Communication.CreditCardType.Visa, "4111111111111112", 2099, "check digit")]
        [InlineData(Communication.CreditCardType.MasterCard, "4111111111111111", 2099, "not a MasterCard")]
        [InlineData(Communication.CreditCardType.Visa, "4111111111111111", 2001, "expired")]
        public void CreditCardsAreCheckedForCheckDigitTypeAndExpiry(Communication.CreditCardType type, string number, int year, string error)
        {
            AccountValidationResult result = comm.ValidateCreditCard(type, 12, year, number);
            Assert.Equal(error == null, result.AccountValid);
            if (error != null) Assert.Contains(error, result.ErrorMessage);
        }

        [Fact]
        public void PaymentsAreSentAsABatchAndTheirStatusIsRead()
        {
            NetcashPayments payments = new NetcashPayments();
            string company = Guid.NewGuid().ToString();
            PaymentRec2 paid = payments.AddPayment(new PaymentRec2 { ProductID = 15, ServiceKey = ServiceFixture.Key, CompanyID = company, BankAccountName = "J Smith", BankBranchCode = "250655", BankAccountNo = "62001234567", PaymentAmount = 1500.5, PaymentDate = DateTime.Today });
            PaymentRec2 inactive = payments.AddPayment(new PaymentRec2 { ProductID = 15, ServiceKey = ServiceFixture.Key, CompanyID = company, BankAccountName = "A Brown", BankBranchCode = "250655", BankAccountNo = "62007654321", PaymentAmount = 20, PaymentDate = DateTime.Today });
            Assert.Equal(2, payments.GetAllUnSentPayments(15, ServiceFixture.Key).Count(p => p.CompanyID == company));
            string[] batches = comm.ProccessUnsentPayments2(15, ServiceFixture.Key);
            Assert.Single(batches);
            Assert.Empty(payments.GetAllUnSentPayments(15, ServiceFixture.Key));
            Assert.True(comm.ProccessStatusForSentPayments() >= 2);
            paid = payments.GetPayment(paid.PaymentRecID);
            Assert.True(paid.Verified);
            Assert.Equal(batches[0], paid.BatchID);
            Assert.Equal(1500.5, paid.N_Amount);
            inactive = payments.GetPayment(inactive.PaymentRecID);
            Assert.True(inactive.Validated && !inactive.Verified);
            Assert.Equal("The account is not active.", inactive.ErrorMessage);
            Assert.Equal(2, payments.DeleteAllCompanyPayments(company));
        }
    }
}
