/*
 * Runs the bank feed importer and the cloud setup class against a local banking cloud server. The
 * server is seeded with one organisation, one account with five transactions, and a second account
 * that is pending. The static constructor makes the cashbook database once and adds the
 * CloudOrganisation table. Each test then starts a fresh server, seeds it, and stores the
 * organisation's key with Organisation.SaveToken. Feed finds the importer among the statement
 * importer's provider formats, gives it the setup and server addresses, and asks for the
 * statement.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BankingCloudService;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Sage.Pastel.Persistence;
using Sage.Providers.AutoBankFeeds.DataAccess.Cloud;
using Sage.Providers.AutoBankFeeds.DataAccess.Data;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;
using Sage.Providers.AutoBankFeeds.Models.DTO.Errors;
using Xunit;

namespace Sage.Providers.AutoBankFeeds.Tests
{
    /// <summary>
    /// The bank feeds as the cashbook import (005) runs them, against the banking cloud stand-in,
    /// with the signing keys kept in a cashbook database. The banking cloud client and the
    /// database's connection are process-wide, so these tests stay in one class.
    /// </summary>
    public class AutoBankFeedsTests : IDisposable
    {
        // Organisations are kept under their Guid.
        const string Org = "5f1c2a8e-3b7d-4c09-9e61-2d4b8a7f0c13", Company = "co-1", Account = "acc-1", Admin = "admin@example.com", Key = "key-1";

        /// <summary>
        /// Static because the database is made once per class in the static constructor.
        /// </summary>
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "bankfeeds-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A page size of two brings the five transactions down in three pages (2, 2, 1).
        /// </summary>
        readonly BankingCloudServer server = new BankingCloudServer { PageSize = 2 };

        static AutoBankFeedsTests()
        {
            // The cashbook database as 005 makes it, with the organisations' table of its last version.
            Directory.CreateDirectory(Folder);
            VistaDBHelper.SettingsPath = Folder;
            var helper = new VistaDBHelper();
            helper.CreateVistaDatabase();
            // Adds the organisations' table on top of the created database; the token calls below
            // work with it.
            helper.ExecuteSql("CREATE TABLE CloudOrganisation (OrganisationID uniqueidentifier NOT NULL PRIMARY KEY, Token varchar(100) NULL, TokenModifiedDate datetime NULL, DateCreated datetime NOT NULL DEFAULT GETDATE())");
        }

        public AutoBankFeedsTests()
        {
            server.Start();
            // The pending acc-2 carries a requested start date, and bank b1 gives it a bank name;
            // both are checked in the setup window test.
            server.Seed(@"{""organisations"": [{""organisationId"": ""5f1c2a8e-3b7d-4c09-9e61-2d4b8a7f0c13"", ""name"": ""Demo"", ""adminUserId"": ""admin@example.com"", ""key"": ""key-1"",
                ""bankAccounts"": [
                  {""companyId"": ""co-1"", ""bankAccountId"": ""acc-1"", ""accountName"": ""Current"", ""bankId"": ""b1"", ""transactions"": [
                    {""datePosted"": ""2023-06-01"", ""transactionNarrative"": ""Rent"", ""transactionAmount"": -8500.00, ""referenceNumber"": ""R1"", ""transactionType"": ""DEBIT"", ""category"": {""topLevelCategory"": ""Housing""}},
                    {""datePosted"": ""2023-06-02"", ""transactionNarrative"": ""Deposit"", ""transactionAmount"": 1200.50, ""category"": {""topLevelCategory"": ""Income""}},
                    {""datePosted"": ""2023-06-02"", ""transactionNarrative"": ""Interest"", ""transactionAmount"": 3.10, ""category"": {""topLevelCategory"": ""Income""}},
                    {""datePosted"": ""2023-06-03"", ""transactionNarrative"": ""Fees"", ""transactionAmount"": -19.99, ""category"": {""topLevelCategory"": ""Bank""}},
                    {""datePosted"": ""2023-06-04"", ""transactionNarrative"": ""Sale"", ""transactionAmount"": 450.00, ""category"": {""topLevelCategory"": ""Income""}}]},
                  {""companyId"": ""co-1"", ""bankAccountId"": ""acc-2"", ""accountName"": ""Savings"", ""bankId"": ""b1"", ""status"": ""pending"", ""requestedStartDate"": ""2023-01-15""}]}],
              ""banks"": [{""bankId"": ""b1"", ""name"": ""First Bank""}]}");
            // Each test starts with key-1 stored for the organisation, the key the server was
            // seeded with.
            Organisation.SaveToken(Org, Key);
        }

        public void Dispose()
        {
            server.Dispose();
        }

        Server Server()
        {
            // Both service addresses sit under the local server's root.
            return new Server { BankingCloudUrl = server.ServiceRoot + "/", TokenServiceUrl = server.ServiceRoot + "/token/" };
        }

        /// <summary>
        /// A set-up bank account as the host gives it; the token is cleared before a feed, as 005 does.
        /// </summary>
        static CloudSetup Setup(string account = Account)
        {
            // No token is set here; the tests that build CloudUtil directly set it themselves.
            return new CloudSetup { OrganisationID = Org, CompanyID = Company, BankAccountID = account, AdminUserID = Admin, ProviderSerialNo = "1", ProviderProductID = 15 };
        }

        BankStatement Feed(CloudSetup setup)
        {
            // Single fails the test unless exactly one format is titled (Bank Feeds).
            var format = new BankStatementImporter(true, true, null).GetImportProviderFormats().Single(f => f.Provider.Title == "(Bank Feeds)");
            var importer = (AutoBankFeedsImporter)format.Provider;
            // Cloud info is set before GetBankStatement is called.
            importer.SetCloudInfo(setup, Server(), new DefaultSettings { ProductName = "Cashbook" });
            return importer.GetBankStatement();
        }

        [Fact]
        public void TheFeedComesDownPageByPageAsABankStatement()
        {
            var statement = Feed(Setup());
            Assert.Equal(new[] { "Rent", "Deposit", "Interest", "Fees", "Sale" }, statement.Transactions.Select(t => t.Description));
            var rent = statement.Transactions[0];
            Assert.Equal(new DateTime(2023, 6, 1), rent.Date);
            Assert.Equal(-8500.00m, rent.InclusiveAmount);
            // A negative amount is a payment and a positive one a receipt.
            Assert.Equal("Payment", rent.PaymentReceipt);
            Assert.Equal("Receipt", statement.Transactions[1].PaymentReceipt);
            Assert.Equal("R1", rent.Reference);
            Assert.Equal("Housing", rent.Category);
            Assert.Equal("DEBIT", rent.TransactionType);
            // The id joins the posting date's digits, a 1 and the bank account id.
            Assert.Equal("202306011acc-1", rent.TransactionId);
            Assert.Equal("1", rent.Extra1);

            // A later feed starts after the last transaction already imported.
            var setup = Setup();
            // Three transactions are already imported, so the feed skips Rent, Deposit and
            // Interest.
            setup.LastTransactionID = 3;
            Assert.Equal(new[] { "Fees", "Sale" }, Feed(setup).Transactions.Select(t => t.Description));
        }

        [Fact]
        public void AnExpiredKeyIsRenewedAndKeptForTheOrganisation()
        {
            // The stored key is now expired, yet the test expects all five transactions.
            server.ExpireKeys();
            Assert.Equal(5, Feed(Setup()).Transactions.Count);
            string renewed = server.Organisations.Single().Key;
            Assert.NotEqual(Key, renewed);
            // The renewed key is what is stored for the organisation afterwards.
            Assert.Equal(renewed, Organisation.GetToken(Org));
        }

        [Fact]
        public void AKeyTheServiceWontRenewBringsAnEmptyFeed()
        {
            // The server was seeded with key-1, not key-0, so the feed comes back empty instead of
            // throwing.
            Organisation.SaveToken(Org, "key-0");
            Assert.Empty(Feed(Setup()).Transactions);
        }

        [Fact]
        public void ADeletedBankAccountIsGoneFromTheService()
        {
            var setup = Setup();
            // CloudUtil is given the key directly, unlike Feed, which leaves Token unset.
            setup.Token = Key;
            var cloud = new CloudUtil(setup, Server(), new DefaultSettings());
            // A set-up account needs no setup window: its details come back as they are.
            var result = cloud.SetupBankAccount();
            Assert.Equal(Account, result.BankAccountID);
            Assert.False(result.BankAccountCreated);
            Assert.Equal("Current", cloud.GetBankAccount().accountName);

            // Removing acc-1 leaves only the pending acc-2 on the service, and a later feed for
            // acc-1 fails with 404 in its message.
            Assert.True(cloud.RemoveBankAccount());
            Assert.Equal(new[] { "acc-2" }, server.Organisations.Single().BankAccounts.Select(a => a.BankAccountId));
            Assert.Contains("404", Assert.ThrowsAny<Exception>(() => Feed(Setup())).Message);

            // Deregistering the organisation removes the rest.
            Assert.True(cloud.RemoveOrganisationBankAccounts());
            Assert.Empty(server.Organisations.Single().BankAccounts);
        }

        [Fact]
        public void ABankAccountSetUpInTheSetupWindowComesBackWithItsBanksDetails()
        {
            var setup = Setup(null);
            setup.Token = Key;
            var cloud = new CloudUtil(setup, Server(), new DefaultSettings { ProductName = "Cashbook" });
            // With no bank account id, CloudUtil starts in the mode that creates a new bank
            // account.
            Assert.Equal(CloudUtil.SetupMode.CreateNewBankAccount, cloud.CurSetupMode);
            CloudSetupResult result;
            // A Windows Forms timer ticks on the UI message loop, so it can fire while
            // SetupBankAccount waits on its window.
            using (var timer = new Timer { Interval = 50 })
            {
                // The user types the bank account that the service set up, and confirms.
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    // Stopping first makes the typing and the click happen only once.
                    timer.Stop();
                    form.Controls["Bank account"].Text = "acc-2";
                    ((Button)form.AcceptButton).PerformClick();
                };
                timer.Start();
                result = cloud.SetupBankAccount();
            }
            Assert.True(result.BankAccountCreated);
            // The organisation already exists on the service, so only the account counts as
            // created.
            Assert.False(result.OrganisationCreated);
            Assert.Equal("acc-2", result.NewBankAccountDetails.BankAccountID);
            // The bank name comes from the seeded banks list through acc-2's bank id b1.
            Assert.Equal("First Bank", result.NewBankAccountDetails.BankName);
            Assert.Equal(new DateTime(2023, 1, 15), result.NewBankAccountDetails.RequestedStartDate);
        }

        [Fact]
        public void AFeedIsRefusedForAnAccountThatIsNotActiveOrAServiceThatCantBeReached()
        {
            // acc-2 is still pending, so the importer refuses it with a ControlException.
            Assert.StartsWith("Sorry, you cannot download transactions for this account yet.", Assert.Throws<ControlException>(() => Feed(Setup("acc-2"))).Message);

            // With the server stopped, the failed connection surfaces as the message below.
            server.Dispose();
            Assert.Equal("An error has occurred while fetching bank feeds. Please check your internet connection.", Assert.ThrowsAny<Exception>(() => Feed(Setup())).Message);
        }
    }
}
