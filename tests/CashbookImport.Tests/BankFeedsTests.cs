/*
 * Imports a bank feed from an in-process banking cloud server seeded with one organisation, its
 * two bank accounts and one bank. The constructor starts and seeds the server and Dispose stops
 * it. The single test drives the whole flow on one UI thread through Host and User: it stores the
 * organisation's key, links an existing account, and opens the preview once unregistered and once
 * registered. It then imports the feed, deletes the account and deregisters the organisation.
 * Values are captured into locals inside the UI-thread body and asserted only after OnUiThread
 * returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BankingCloudService;
using CashbookImport.Models.DTO.Cloud;
using Xunit;

namespace CashbookImport.Tests
{
    public class BankFeedsTests : IDisposable
    {
        /// <summary>
        /// Must equal the organisationId in the seed JSON, because both the saved key and the setup
        /// refer to the organisation by it.
        /// </summary>
        const string Org = "5f1c2a8e-3b7d-4c09-9e61-2d4b8a7f0c13";
        /// <summary>
        /// A fresh server for each test instance, started in the constructor and stopped in
        /// Dispose.
        /// </summary>
        readonly BankingCloudServer server = new BankingCloudServer();

        public BankFeedsTests()
        {
            server.Start();
            // Only acc-1 has transactions: a negative Rent and a positive Deposit. acc-2 exists so
            // that deleting acc-1 can be checked against an account list that the server still
            // keeps per organisation.
            server.Seed(@"{""organisations"": [{""organisationId"": ""5f1c2a8e-3b7d-4c09-9e61-2d4b8a7f0c13"", ""name"": ""Demo"", ""adminUserId"": ""admin@example.com"", ""key"": ""key-1"",
                ""bankAccounts"": [
                  {""companyId"": ""co-1"", ""bankAccountId"": ""acc-1"", ""accountName"": ""Current"", ""bankId"": ""b1"", ""transactions"": [
                    {""datePosted"": ""2023-05-08"", ""transactionNarrative"": ""Rent"", ""transactionAmount"": -8500.00, ""referenceNumber"": ""R1"", ""category"": {""topLevelCategory"": ""Housing""}},
                    {""datePosted"": ""2023-05-09"", ""transactionNarrative"": ""Deposit"", ""transactionAmount"": 1200.50, ""category"": {""topLevelCategory"": ""Income""}}]},
                  {""companyId"": ""co-1"", ""bankAccountId"": ""acc-2"", ""accountName"": ""Savings"", ""bankId"": ""b1""}]}],
              ""banks"": [{""bankId"": ""b1"", ""name"": ""First Bank""}]}");
        }

        public void Dispose() { server.Dispose(); }

        /// <summary>The bank account the host set up earlier: the organisation's key was kept then in
        /// the cashbook database, and the host gives no token.</summary>
        private CloudSetupResultCom SetCloudDetails(ImportUtil util)
        {
            // The stored key has to match the seeded "key-1", since the host passes no token and
            // the key is what reaches the server.
            Sage.Providers.AutoBankFeeds.DataAccess.Data.Organisation.SaveToken(Org, "key-1");
            var setup = new CloudSetupCom { OrganisationID = Org, CompanyID = "co-1", BankAccountID = "acc-1", AdminUserID = "admin@example.com" };
            // Both addresses end with a slash, and the token service is served under the same root
            // as the banking service.
            var address = new ServerCom { BankingCloudUrl = server.ServiceRoot + "/", TokenServiceUrl = server.ServiceRoot + "/token/" };
            // The setup names the seeded acc-1, so the result reports it as found rather than
            // created.
            return util.SetCloudDetails(setup, address, new DefaultSettingsCom { ProductName = "Cashbook" });
        }

        /// <summary>
        /// The banking cloud client and the cashbook database that keeps the organisations' keys
        /// are process-wide, so the feeds' jobs run in one test, on one settings folder.
        /// </summary>
        [Fact]
        public void The_bank_feed_is_withheld_from_an_unregistered_host_and_a_registered_one_imports_it_then_deletes_the_account_and_the_organisation()
        {
            using (var host = new Host())
            {
                DataRow[] lines = null;
                string[] unregistered = null, registered = null;
                bool deleted = false, deregistered = false;
                CloudSetupResultCom result = null;
                // Every window and every ImportUtil call runs on the one STA thread that
                // OnUiThread starts and joins.
                Host.OnUiThread(() =>
                {
                    host.Start();
                    result = SetCloudDetails(host.Util);
                    using (var user = new User()
                        .On<StatementBrowser>(b => { unregistered = b.ImportFormats.Select(f => f.Title).ToArray(); b.DialogResult = DialogResult.Cancel; })
                        .On<StatementWorkspace>(w => w.Close()))
                    {
                        // Registered is still unset for this first preview: the user records the
                        // offered formats, cancels the browser and closes the workspace.
                        host.Util.ShowPreview();
                        user.AssertDone();
                    }

                    // Setting Registered before the second preview is what adds "(Bank Feeds)" to
                    // the browser's formats.
                    host.Util.Registered = true;
                    using (var user = new User()
                        .On<StatementBrowser>(b =>
                        {
                            registered = b.ImportFormats.Select(f => f.Title).ToArray();
                            // No file is chosen here, because the lines come from the server's
                            // acc-1.
                            User.Field<ComboBox>(b, "cboProvider").SelectedItem = b.ImportFormats.First(f => f.Title == "(Bank Feeds)");
                            User.Field<Button>(b, "btnOK").PerformClick();
                        })
                        .On<SummaryView>(s => s.DialogResult = DialogResult.OK)
                        .On<StatementWorkspace>(w => { lines = ImportTests.Lines(w); w.Close(); })
                        .Answer("save your changes", DialogResult.Yes))
                    {
                        host.Util.ShowPreview();
                        user.AssertDone();
                    }
                    // Both calls run after the windows have closed, and each returns whether it
                    // succeeded.
                    deleted = host.Util.DeleteBankAccount();
                    deregistered = host.Util.DeregisterOrganisation();
                });
                // The tuple compares all three fields in one assertion.
                Assert.Equal(("co-1", "acc-1", false), (result.CompanyID, result.BankAccountID, result.BankAccountCreated));
                Assert.DoesNotContain("(Bank Feeds)", unregistered);
                Assert.DoesNotContain("(Netcash Feeds)", unregistered);
                Assert.Contains("MT940", unregistered);
                Assert.Contains("(Bank Feeds)", registered);
                Assert.Equal(new[] { "Rent", "Deposit" }, lines.Select(l => l["Description"]));
                // Rent's -8500.00 leaves Debit at 0, while the Deposit's 1200.50 lands in Debit.
                Assert.Equal(new[] { 0, 1200.50 }, lines.Select(l => (double)l["Debit"]));
                Assert.True(deleted);
                Assert.True(deregistered);
                // The organisation is still in the server's list after deregistering, but it no
                // longer has any bank accounts.
                Assert.Empty(server.Organisations.Single().BankAccounts);
            }
        }
    }
}
