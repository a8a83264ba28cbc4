/*
 * Each test runs an AccountingInvoice job on a PDF from PdfFiles.Make and then reads the output
 * back through PdfFiles: words with their positions, decoded barcodes and QR codes, page counts,
 * and pdfinfo output. The assembly attribute turns off parallel runs, so the print tests, which
 * share the printer and its output folder, never overlap. Printed is the shared wait step: it
 * polls that folder until a new file appears and can be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AccountingReportingLib.Kernal;
using AccountingReportingLib.Kernal.DataLayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AccountingReportingLib.Tests
{
    /// <summary>
    /// Stamping, protecting and printing invoice PDFs. Printing goes to the CUPS printer "PDF"
    /// (cups-pdf), which writes each job as a PDF under the user's home folder.
    /// </summary>
    public class PdfJobsTests
    {
        // Pixels at 96 to the inch: the template is 72 points in from each side, 150 high, on a bottom margin of 144.
        static AccountingInvoice Accounting()
        {
            // The stamp tests' bounds follow from these margins on a 595 by 842 point page: x runs
            // from 72 to 595 - 72 = 523, and y from 842 - 144 - 150 = 548 to 698.
            return new AccountingInvoice { leftPdfMargin = 96, rightPdfMargin = 96, bottomPdfMargin = 192, templateHeight = 200 };
        }

        static Invoice PaidInvoice()
        {
            // All four payment kinds are switched on, so the template is split into four columns.
            var invoice = new Invoice
            {
                UniqueReference = "REF1",
                HasEFTPayment = true, EFTInstruction = "Pay by EFT", EFTReference = "EFTREF1",
                HasRetailPayment = true, RetailInstruction = "Pay in store", RetailBarcodeString = "9000000000001", RetailBarcodeNumber = "9000000000001",
                HasCreditCardPayment = true, CreditCardInstruction = "Pay by card", CreditCardReference = "CARDREF1", CreditCardUrl = "http://pay.test/card/1",
                HasQRPayment = true, QRInstruction = "Scan to pay", QRReference = "QRREF1", QRUrl = "http://pay.test/qr/1"
            };
            var banks = new[] { new NameValue("Bank", "Account 123") };
            // Passed by ref; the next test shows that each call replaces the list rather than
            // adding to it.
            invoice.PopulateBanks(ref banks);
            return invoice;
        }

        [Fact]
        public void LoadAndStampDoc_DrawsThePayDataInTheTemplateOfTheChosenPage()
        {
            string pdf = PdfFiles.Make(2), first = pdf + ".first.pdf", last = pdf + ".last.pdf";

            Accounting().LoadAndStampDoc(PaidInvoice(), pdf, first, AccountingInvoice.StampType.FirstPage);
            Accounting().LoadAndStampDoc(PaidInvoice(), pdf, last, AccountingInvoice.StampType.LastPage);

            // The page that was not chosen has no words, so every word found on the stamped page
            // comes from the stamp.
            Assert.Empty(PdfFiles.Words(first, 2));
            Assert.Empty(PdfFiles.Words(last, 1));
            foreach (List<PdfFiles.Word> words in new[] { PdfFiles.Words(first, 1), PdfFiles.Words(last, 2) })
            {
                // Template: x 72 to 523, y 548 to 698; four payments, four columns 112.75 wide.
                Assert.All(words, w => Assert.True(w.XMin >= 71.5 && w.XMax <= 523.5 && w.YMin >= 548 && w.YMax <= 698, w.Text));
                // The first word is the EFT instruction, set at the template's top left corner
                // (72, 548), within the tolerance ranges below.
                PdfFiles.Word eft = words.First();
                Assert.Equal("Pay", eft.Text);
                Assert.InRange(eft.XMin, 71.5, 73);
                Assert.InRange(eft.YMin, 548, 552);
                // The card column is the third one: 72 + 2 × 112.75 = 297.5, inside 297 to 299.
                Assert.InRange(words.Single(w => w.Text == "CARDREF1").XMin, 297, 299);
                foreach (string text in new[] { "EFTREF1", "Bank", "123", "9000000000001", "http://pay.test/card/1", "QRREF1" })
                    Assert.Contains(words, w => w.Text == text);
            }
            // Only two codes are expected, the retail barcode and then the QR code; the card URL
            // appears as text only.
            Assert.Equal(new[] { "9000000000001", "http://pay.test/qr/1" }, PdfFiles.Codes(first, 1));
        }

        [Fact]
        public void PopulateBanks_ReplacesTheBankList()
        {
            var invoice = new Invoice();
            var first = new[] { new NameValue("A", "1"), new NameValue("B", "2") };
            var second = new[] { new NameValue("C", "3") };

            invoice.PopulateBanks(ref first);
            invoice.PopulateBanks(ref second);

            // Only the second call's bank is left.
            Assert.Equal(new[] { "C" }, invoice.EFTBanks.Select(b => b.Name));
        }

        [Theory]
        [InlineData(true, false, true, "print:yes copy:yes change:no")]
        [InlineData(false, true, false, "print:no copy:no change:yes")]
        public void LoadAndPassProtectPdfDoc_NeedsThePasswordAndGrantsTheAskedPermissions(bool copy, bool edit, bool print, string permissions)
        {
            string pdf = PdfFiles.Make(1);

            new AccountingInvoice().LoadAndPassProtectPdfDoc(pdf, "s3cret", copy, edit, print);

            // pdfinfo fails without the user password, and Run reports that failure as an
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => PdfFiles.Run("pdfinfo", "\"" + pdf + "\""));
            Assert.Contains("Encrypted:       yes (" + permissions, PdfFiles.Run("pdfinfo", "-upw s3cret \"" + pdf + "\""));
            // The password is no owner password, which would grant every permission.
            Assert.Throws<InvalidOperationException>(() => PdfFiles.Run("pdfinfo", "-opw s3cret \"" + pdf + "\""));
        }

        [Fact]
        public void LoadAndPrintDoc_SendsTheCopiesAskedToThePrinter()
        {
            // A unique file name gives the print job a title that no earlier file in the printer
            // folder can match.
            string pdf = PdfFiles.Make(1, "print-" + Guid.NewGuid().ToString("N") + ".pdf");

            new AccountingInvoice().LoadAndPrintDoc(pdf, "PDF", 2, false, false);

            // Two copies of a one-page document come out as one printed file of two pages.
            Assert.Equal(2, PdfFiles.PageCount(Printed(Path.GetFileName(pdf), new string[0])));
        }

        [Fact]
        public void LoadStampAndPrintDoc_PrintsTheStampedDocument()
        {
            // Files already in the folder are noted first, because this job's title, "Document",
            // can match files left by earlier runs.
            string[] before = Directory.Exists(PrinterFolder()) ? Directory.GetFiles(PrinterFolder()) : new string[0];

            Accounting().LoadStampAndPrintDoc(PaidInvoice(), PdfFiles.Make(2), "PDF", 1, false, false, AccountingInvoice.StampType.LastPage);

            string printed = Printed("Document", before);
            Assert.Equal(2, PdfFiles.PageCount(printed));
            // With the LastPage stamp, page 1 carries no codes.
            Assert.Empty(PdfFiles.Codes(printed, 1));
            // The printer's thicker bars may merge the barcode's narrow spaces; the QR code reads.
            Assert.Contains("http://pay.test/qr/1", PdfFiles.Codes(printed, 2));
        }

        [Fact]
        public void LoadAndPrintDoc_UnknownPrinter_Throws()
        {
            // Mono's PrinterSettings already fails at the name; the viewer's print would fail at the spooler.
            Assert.ThrowsAny<Exception>(() => new AccountingInvoice().LoadAndPrintDoc(PdfFiles.Make(1), "NoSuchPrinter", 1, false, false));
        }

        /// <summary>cups-pdf writes to PDF under the home folder that the user database names.</summary>
        static string PrinterFolder()
        {
            // The home folder is the sixth colon-separated field of the user's passwd entry.
            string home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5];
            return Path.Combine(home, "PDF");
        }

        /// <summary>Waits for the printer's file of a job whose title starts so, and for it to be complete.</summary>
        static string Printed(string title, string[] before)
        {
            // 600 tries at 100 ms each gives the printer about a minute.
            for (int i = 0; i < 600; i++)
            {
                string file = Directory.Exists(PrinterFolder()) ? Directory.GetFiles(PrinterFolder(), title + "*").Except(before).FirstOrDefault() : null;
                if (file != null)
                    try
                    {
                        // PageCount throws while the file is still being written, so the loop
                        // waits and tries again until the file reads.
                        PdfFiles.PageCount(file);
                        return file;
                    }
                    catch (InvalidOperationException)
                    {
                    }
                Thread.Sleep(100);
            }
            throw new TimeoutException("The printer wrote no file for " + title);
        }
    }
}
