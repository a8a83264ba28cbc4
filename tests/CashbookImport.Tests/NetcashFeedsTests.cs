/*
 * Runs end-to-end tests of a merchant statement feed. Each test's constructor writes a JSON seed
 * of three dated lines under one service key, starts the payment service executable under mono on
 * a free loopback port, and points the in-memory client endpoint at it. One test drives the host's
 * preview through scripted dialogs and checks the imported lines and the recorded import date. The
 * other calls the feed provider directly, checking that a recorded feed limits later requests and
 * that an unknown key raises the service's error. Dispose stops the process and deletes the seed.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using System.Windows.Forms;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds;
using Sage.Pastel.Persistence;
using Xunit;

namespace CashbookImport.Tests
{
    /// <summary>
    /// The Netcash feed of a registered product, from the payment service's stand-in
    /// (bin/SelmeViaServices) on a free port, to which the host's endpoint is pointed.
    /// </summary>
    public class NetcashFeedsTests : IDisposable
    {
        /// <summary>
        /// Service key under which the seed files all three lines; the first test registers the
        /// host with it and both tests request the feed with it.
        /// </summary>
        const string Key = "0b7e4c2a-91d3-4f6e-8a15-3c9d2e7f4b60";
        /// <summary>
        /// Read once when the class is first used, so the seed dates and the dates the tests assert
        /// against agree even if the clock passes midnight during a run.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;
        /// <summary>
        /// Path.GetTempFileName creates an empty file with a unique name, and xUnit builds a new
        /// instance per test, so each test gets its own seed file and its own service process.
        /// </summary>
        readonly string seed = Path.GetTempFileName();
        readonly Process service;

        public NetcashFeedsTests()
        {
            // The lines fall 20, 10 and 3 days before Today; the first test expects the positive
            // amount in Debit and the negative ones, made positive, in Credit.
            File.WriteAllText(seed, "{'merchantStatements': {'" + Key + "': [" +
                "{'date': '" + Day(-20) + "', 'description': 'Card payment, INV 12', 'amount': 150.00, 'reference': 'INV12', 'transactionType': 'PNC'}," +
                "{'date': '" + Day(-10) + "', 'description': 'Service fee', 'amount': -12.50, 'reference': 'NSF1', 'transactionType': 'NSF'}," +
                "{'date': '" + Day(-3) + "', 'description': 'Debit order unpaid', 'amount': -300.00, 'reference': 'DO7', 'transactionType': 'DRU'}]}}");
            // Binding to port 0 lets the OS pick a free port; the listener is stopped so the
            // service process can bind that port itself.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "SelmeViaServices", "SelmeViaServices.exe");
            service = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " --seed \"" + seed + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the service process prints its first line of output; without this a
            // test could reach the port before the process listens on it.
            service.StandardOutput.ReadLine();
            // The host's configured endpoint of the payment service (005's app.config), as loaded,
            // pointed at the stand-in.
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // Only the section object held in memory is changed; nothing is saved to the config
            // file, and later reads of the section in this process see the new address.
            client.Endpoints[0].Address = new Uri("http://127.0.0.1:" + port + "/Services/NIWS_NIF.svc");
        }

        /// <summary>
        /// For example, Day(-3) gives the date three days before Today in the yyyy-MM-dd form the
        /// seed uses.
        /// </summary>
        static string Day(int days) { return Today.AddDays(days).ToString("yyyy-MM-dd"); }

        public void Dispose()
        {
            // Waiting after Kill means the process and its port are gone before the next test's
            // constructor starts another one.
            service.Kill();
            service.WaitForExit();
            File.Delete(seed);
        }

        [Fact]
        public void A_registered_product_reads_its_merchant_statement_into_the_workspace_and_the_feed_is_recorded()
        {
            using (var host = new Host())
            {
                DataRow[] lines = null;
                Host.OnUiThread(() =>
                {
                    host.Start();
                    // Registration and the key are set after Start and before ShowPreview begins
                    // the import that reads them.
                    host.Util.Registered = true;
                    host.Util.NorsaToGuid = Key;
                    using (var user = new User()
                        .On<StatementBrowser>(b => ImportTests.Browse(b, "(Netcash Feeds)", ""))
                        .On<NorsaToMappingMessageForm>(m => m.DialogResult = DialogResult.OK)
                        .On<RulesWorkspace>(r => r.DialogResult = DialogResult.Cancel)
                        .On<SummaryView>(s => s.DialogResult = DialogResult.OK)
                        .On<StatementWorkspace>(w => { lines = ImportTests.Lines(w); w.Close(); })
                        .Answer("save your changes", DialogResult.No))
                    {
                        host.Util.ShowPreview();
                        user.AssertDone();
                    }
                });
                // lines is filled by the workspace handler on the UI thread and read only after
                // OnUiThread returns.
                Assert.Equal(new[] { "Card payment, INV 12", "Service fee", "Debit order unpaid" }, lines.Select(l => l["Description"]));
                // Amounts split by sign: 150.00 lands in Debit, while -12.50 and -300.00 land in
                // Credit as 12.5 and 300, the other column being 0.
                Assert.Equal(new[] { 150.0, 0, 0 }, lines.Select(l => (double)l["Debit"]));
                Assert.Equal(new[] { 0, 12.5, 300 }, lines.Select(l => (double)l["Credit"]));
                Assert.Equal(new[] { "PNC", "NSF", "DRU" }, lines.Select(l => l["TransactionType"]));
                Assert.Equal(new[] { "Debtors/Sales", "Netcash Fees (Service Fees)", "Debtors" }, lines.Select(l => l["NorsaToLedgerAccount"]));
                // The recorded last import date is that of the newest seed line, Today minus 3.
                Assert.Equal(Today.AddDays(-3), new VistaDBHelper().GetLastStatementImportDate(Key));
            }
        }

        /// <summary>The provider as the workspace calls it, on a cashbook database that the host made.</summary>
        [Fact]
        public void A_request_after_a_recorded_feed_brings_only_newer_lines_then_none_and_an_unknown_key_gets_the_services_refusal()
        {
            using (var host = new Host())
            {
                host.Start();
                // Records an earlier feed for the key, so the provider has a point to continue
                // from.
                new VistaDBHelper().SaveFeed(Key, Today.AddDays(-10), Today.AddDays(-9));
                // Picks the provider listed under the same title the first test browses, and casts
                // it to the automatic feed importer.
                var feed = (AutoNorsaToFeedsImporter)new BankStatementImporter(false, true, Key).GetImportProviderFormats().Single(f => f.Title == "(Netcash Feeds)").Provider;
                feed.Set(Key);
                // Of the seed lines dated 20, 10 and 3 days back, only the one from three days ago
                // comes back after the recorded feed; the second call right after returns none.
                Assert.Equal(new[] { "Debit order unpaid" }, feed.GetBankStatement().Transactions.Select(t => t.Description));
                Assert.Empty(feed.GetBankStatement().Transactions);

                // A fresh GUID is a key absent from the seed.
                feed.Set(Guid.NewGuid().ToString());
                var refused = Assert.Throws<NorsaToStatementException>(() => feed.GetBankStatement());
                Assert.Equal("ERROR: The service key is not valid.", refused.Message);
                Assert.True(refused.IsServiceDefinedError);
                // The refusal carries an empty statement rather than no statement.
                Assert.Empty(refused.Statement.Transactions);
            }
        }
    }
}
