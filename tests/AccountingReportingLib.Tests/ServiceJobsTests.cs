/*
 * Tests AccountingInvoice's pay-now calls and ConnectionBenchmark's download events against a
 * PayNowServer started in-process on port 8770, which each test class instance owns and disposes.
 * Successful invoices must come back with their IDs and links, and the credit-card page at those
 * links must show the reference and amount. Refused amounts must come back as an error code with
 * no invoice ID. ServiceDownTests creates no server of its own and expects both invoice calls to
 * come back carrying an error.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using AccountingReportingLib.Kernal;
using AccountingReportingLib.Kernal.DataLayer;
using PayNowService;
using Xunit;

namespace AccountingReportingLib.Tests
{
    /// <summary>
    /// Pay-now invoices and the download benchmark against the stand-in service, started in-process
    /// on the port of the endpoints in 003's app.config.
    /// </summary>
    public class ServiceJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts and then disposes
        /// its own server. Tests within one class run one at a time, which the fixed port relies
        /// on.
        /// </summary>
        readonly PayNowServer server = new PayNowServer(8770);

        public void Dispose()
        {
            server.Dispose();
        }

        internal static Invoice NewInvoice(string reference, double amount)
        {
            return new Invoice { UniqueReference = reference, Amount = amount, Description = "Invoice " + reference, Email = "a@b.c" };
        }

        [Fact]
        public void ProcessInvoice_ComesBackWithItsLinks()
        {
            Invoice invoice = new AccountingInvoice().ProcessInvoice(NewInvoice("R1", 12.5), "KEY", "VENDOR", 30);

            Assert.Null(invoice.Error);
            Assert.NotNull(invoice.InvoiceID);
            Assert.Equal("R1", invoice.EFTReference);
            Assert.Contains(invoice.InvoiceID, invoice.QRUrl);
            Assert.NotNull(invoice.RetailBarcodeNumber);
            string page = new WebClient().DownloadString(invoice.CreditCardUrl);
            Assert.Contains("Reference: R1", page);
            Assert.Contains("Amount: 12.5", page);
        }

        [Fact]
        public void ProcessInvoice_Refused_ComesBackWithTheError()
        {
            Invoice invoice = new AccountingInvoice().ProcessInvoice(NewInvoice("R2", 0), "KEY", "VENDOR", 30);

            Assert.Equal("InvalidAmount", invoice.ErrorCode);
            Assert.NotNull(invoice.Error);
            Assert.Null(invoice.InvoiceID);
        }

        [Fact]
        public void ProcessInvoiceBatch_FillsEachInvoiceFromItsOwnAnswer()
        {
            var batch = new InvoiceBatch { BatchID = "B1", ServiceKey = "KEY", VendorID = "VENDOR" };
            batch.AddInvoice(NewInvoice("A", 1));
            // The refused amount sits between two good ones, so the assertions check that one
            // refusal leaves the other invoices filled, at their own positions.
            batch.AddInvoice(NewInvoice("B", -1));
            batch.AddInvoice(NewInvoice("C", 3));

            InvoiceBatch result = new AccountingInvoice().ProcessInvoiceBatch(batch, 30);

            Assert.Null(result.Error);
            Assert.NotNull(result.PollIdentifier);
            Invoice[] invoices = result.Invoices;
            Assert.Equal("A", invoices[0].EFTReference);
            Assert.Equal("InvalidAmount", invoices[1].ErrorCode);
            Assert.Null(invoices[1].InvoiceID);
            Assert.Equal("C", invoices[2].EFTReference);
            // Each accepted invoice must get its own ID from its own answer.
            Assert.NotEqual(invoices[0].InvoiceID, invoices[2].InvoiceID);
            Assert.Contains("Reference: C", new WebClient().DownloadString(invoices[2].CreditCardUrl));
        }

        [Fact]
        public void StratDownloadBechmark_RaisesProgressThenCompletion()
        {
            var benchmark = new ConnectionBenchmark();
            var totals = new List<double>();
            double kbs = -1;
            var done = new ManualResetEventSlim();
            // Every progress event must report a total of 300000, the size named in the URL below.
            benchmark.DownloadProgress += (received, total, percent) => { lock (totals) totals.Add(total); };
            benchmark.BenchmarkComplete += (k, seconds) => { kbs = k; done.Set(); };

            // The last path segment sets the download size.
            benchmark.StratDownloadBechmark(server.Root + "download/300000");
            Assert.True(done.Wait(30000));
            Assert.True(kbs > 0);
            lock (totals)
            {
                Assert.NotEmpty(totals);
                Assert.All(totals, t => Assert.Equal(300000, t));
            }

            // A download that fails completes with 0 Kbs.
            done.Reset();
            // "none" is not a size, so this download fails, and completion must still fire, with 0
            // Kbs.
            benchmark.StratDownloadBechmark(server.Root + "download/none");
            Assert.True(done.Wait(30000));
            Assert.Equal(0, kbs);
        }

        [Fact]
        public void CreateNewGuid_GivesANewGuidEachCall()
        {
            var utility = new Utility();

            // Guid.Parse also checks that each returned string is a valid GUID.
            Assert.NotEqual(Guid.Parse(utility.CreateNewGuid()), Guid.Parse(utility.CreateNewGuid()));
        }
    }

    public class ServiceDownTests
    {
        [Fact]
        public void ProcessInvoiceAndBatch_ServiceUnreachable_ComeBackWithTheError()
        {
            Invoice invoice = new AccountingInvoice().ProcessInvoice(ServiceJobsTests.NewInvoice("R3", 5), "KEY", "VENDOR", 5);
            // This batch has no BatchID or VendorID, so the only failure expected is the
            // unreachable service.
            var batch = new InvoiceBatch { ServiceKey = "KEY" };
            batch.AddInvoice(ServiceJobsTests.NewInvoice("R4", 5));
            batch = new AccountingInvoice().ProcessInvoiceBatch(batch, 5);

            Assert.NotNull(invoice.ErrorCode);
            Assert.NotNull(invoice.Error);
            Assert.Null(invoice.InvoiceID);
            Assert.NotNull(batch.ErrorCode);
            Assert.NotNull(batch.Error);
            Assert.Null(batch.PollIdentifier);
        }
    }
}
