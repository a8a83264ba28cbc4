// Host example for AccountingReportingLib (003), a COM library that an accounting program drives:
// it does the host's part only. It writes an invoice PDF, sends invoices to the pay-now service (one,
// one that is refused, a batch), stamps the pay data on the first and last page, protects a copy with
// a password, prints to the named printer, makes a GUID and runs the download benchmark.
//   AccountingReportingLibExample.exe [output folder] [printer]     (defaults: ./invoices, PDF)
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel.Configuration;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AccountingReportingLib.Kernal;
using AccountingReportingLib.Kernal.DataLayer;

namespace AccountingReportingLibExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // A relative folder argument is resolved against the current directory, and the folder
            // is created if it is missing.
            string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "invoices");
            string printer = args.Length > 1 ? args[1] : "PDF";
            Directory.CreateDirectory(folder);
            string pdf = Path.Combine(folder, "invoice.pdf");
            // The host writes its own two-page invoice first; the stamping and printing below all
            // read this file.
            WriteInvoicePdf(pdf, 2);
            Console.WriteLine("Invoice PDF: " + pdf);

            var accounting = new AccountingInvoice { leftPdfMargin = 40, rightPdfMargin = 40, bottomPdfMargin = 40, templateHeight = 190 };

            // The first invoice is kept, since its pay data later goes on the stamped copies; the
            // second, with a zero amount, is only shown.
            Invoice invoice = accounting.ProcessInvoice(NewInvoice("INV0001", 1250.50), "SERVICE-KEY", "VENDOR-1", 30);
            Show(invoice);
            Show(accounting.ProcessInvoice(NewInvoice("INV0002", 0), "SERVICE-KEY", "VENDOR-1", 30));

            // Three invoices go in one batch, the last with a negative amount; the batch that
            // ProcessInvoiceBatch returns is the one used afterwards, with its Error reported once
            // for the whole batch and each invoice then shown on its own.
            var batch = new InvoiceBatch { BatchID = "B1", ServiceKey = "SERVICE-KEY", VendorID = "VENDOR-1", Instruction = "PayNow", ProductID = 1 };
            batch.AddInvoice(NewInvoice("INV0003", 99.95));
            batch.AddInvoice(NewInvoice("INV0004", 10));
            batch.AddInvoice(NewInvoice("INV0005", -5));
            batch = accounting.ProcessInvoiceBatch(batch, 30);
            Console.WriteLine("Batch " + batch.BatchID + ": poll identifier " + batch.PollIdentifier + (batch.Error == null ? "" : ", error " + batch.ErrorCode + ": " + batch.Error));
            foreach (Invoice each in batch.Invoices)
                Show(each);

            var banks = new[] { new NameValue("First Bank", "Account 1234567, branch 250655"), new NameValue("Second Bank", "Account 7654321, branch 632005") };
            // The bank list is given to the kept invoice by reference, before either stamp is made
            // from that invoice.
            invoice.PopulateBanks(ref banks);
            string first = Path.Combine(folder, "invoice-stamped-first.pdf"), last = Path.Combine(folder, "invoice-stamped-last.pdf");
            // Both stamps read the same unstamped invoice.pdf and write separate files, one
            // stamped on the first page and one on the last.
            accounting.LoadAndStampDoc(invoice, pdf, first, AccountingInvoice.StampType.FirstPage);
            accounting.LoadAndStampDoc(invoice, pdf, last, AccountingInvoice.StampType.LastPage);
            Console.WriteLine("Stamped: " + first + ", " + last);

            string protectedPdf = Path.Combine(folder, "invoice-protected.pdf");
            // The password call takes only one path, so it is given a copy of the first-page stamp
            // and never sees the file at first.
            File.Copy(first, protectedPdf, true);
            accounting.LoadAndPassProtectPdfDoc(protectedPdf, "secret", false, false, true);
            Console.WriteLine("Protected (password secret, print only): " + protectedPdf);

            // The plain invoice goes out in two copies; the next call stamps and prints in one
            // step with a single copy.
            accounting.LoadAndPrintDoc(pdf, printer, 2, false, true);
            Console.WriteLine("Printed invoice.pdf to " + printer + ", 2 copies");
            accounting.LoadStampAndPrintDoc(invoice, pdf, printer, 1, false, false, AccountingInvoice.StampType.LastPage);
            Console.WriteLine("Printed the stamped invoice to " + printer + ", 1 copy");

            Console.WriteLine("New GUID: " + new Utility().CreateNewGuid());

            var benchmark = new ConnectionBenchmark();
            var done = new ManualResetEvent(false);
            int progressEvents = 0;
            // The progress handler only counts events; the completion handler prints that count
            // with the rate and duration, then sets the event that ends the wait below.
            benchmark.DownloadProgress += (received, total, percent) => progressEvents++;
            benchmark.BenchmarkComplete += (kbs, seconds) =>
            {
                Console.WriteLine("Benchmark: {0} progress events, {1:0} Kbs over {2:0.000} s", progressEvents, kbs, seconds);
                done.Set();
            };
            benchmark.StratDownloadBechmark(DownloadAddress(1048576));
            // The events come through this thread's message loop, as in a windowed host: the
            // print jobs' viewer set Windows Forms up on it.
            DateTime deadline = DateTime.Now.AddMinutes(1);
            // Each pass waits up to 50 ms for completion, then pumps pending messages so the
            // benchmark events can fire; the loop gives up after a minute.
            while (!done.WaitOne(50) && DateTime.Now < deadline)
                Application.DoEvents();
            // WaitOne(0) only checks the event without waiting, so exit code 0 means the benchmark
            // finished in time and 1 means the minute ran out.
            return done.WaitOne(0) ? 0 : 1;
        }

        static Invoice NewInvoice(string number, double amount)
        {
            // Every test invoice shares the customer, email and all four payment options and
            // texts; only the number, its reference and the amount differ, so "INV0003" gets
            // reference "REF-INV0003".
            return new Invoice
            {
                CustCode = "CASH001",
                DocumentNumber = number,
                UniqueReference = "REF-" + number,
                Amount = amount,
                Description = "Invoice " + number,
                Email = "customer@example.com",
                AcceptDeclineText = "Thank you for your payment",
                HasEFTPayment = true,
                EFTInstruction = "Pay by EFT into one of these accounts, quoting this reference:",
                HasRetailPayment = true,
                RetailInstruction = "Pay at a retail store with this barcode:",
                HasCreditCardPayment = true,
                CreditCardInstruction = "Pay by credit card at this link:",
                HasQRPayment = true,
                QRInstruction = "Scan to pay:"
            };
        }

        static void Show(Invoice invoice)
        {
            // An invoice with Error set prints its error code and text; otherwise it prints its id
            // and pay details.
            if (invoice.Error != null)
                Console.WriteLine("{0}: refused, {1}: {2}", invoice.DocumentNumber, invoice.ErrorCode, invoice.Error);
            else
                Console.WriteLine("{0}: id {1}, card {2}, QR {3}, retail {4}", invoice.DocumentNumber, invoice.InvoiceID, invoice.CreditCardUrl, invoice.QRUrl, invoice.RetailBarcodeNumber);
        }

        /// <summary>The stand-in's download of that many bytes, on the server of the pay-now endpoint in the configuration.</summary>
        static string DownloadAddress(int bytes)
        {
            // The cast yields null if the client section is absent, and the section must list at
            // least one endpoint.
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // The leading slash makes the relative path replace the endpoint's whole path, keeping
            // only its scheme, host and port, so 1048576 gives the path /download/1048576 on that
            // server.
            return new Uri(client.Endpoints[0].Address, "/download/" + bytes).ToString();
        }

        /// <summary>The host's own invoice: a plain PDF of the given pages, written directly.</summary>
        static void WriteInvoicePdf(string path, int pages)
        {
            // Objects 1 to 3 are the catalog, the page tree and the font; each page adds a page
            // object and its content stream, so two pages give seven objects.
            var objects = new StringBuilder[3 + 2 * pages];
            string kids = "";
            for (int i = 0; i < pages; i++)
            {
                // Array slot k holds object k+1: page i's page object is number 4+2i and its
                // content stream 5+2i, so page 0 uses 4 and 5 and page 1 uses 6 and 7.
                int page = 4 + 2 * i;
                kids += page + " 0 R ";
                // The content prints the title and the page count in the F1 font and strokes one
                // horizontal rule.
                string text = string.Format("BT /F1 24 Tf 50 780 Td (INVOICE) Tj /F1 12 Tf 0 -30 Td (Page {0} of {1}) Tj ET 50 300 m 545 300 l S", i + 1, pages);
                objects[page - 1] = new StringBuilder("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (page + 1) + " 0 R >>");
                // Length is the character count of the stream text, which matches its byte count
                // because the file is written as ASCII.
                objects[page] = new StringBuilder("<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream");
            }
            objects[0] = new StringBuilder("<< /Type /Catalog /Pages 2 0 R >>");
            objects[1] = new StringBuilder("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            objects[2] = new StringBuilder("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new int[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                // Each object's offset is recorded before it is appended, since the
                // cross-reference table needs the position where the object starts.
                offsets[i] = pdf.Length;
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // The table has objects.Length + 1 entries because entry 0 is the reserved free entry
            // ahead of object 1.
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            // Offsets are written as ten-digit, zero-padded numbers, one entry per object in
            // object order.
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            // startxref points at the position of the xref keyword, saved before the table was
            // appended.
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            // ASCII writes one byte per character, so the offsets counted in characters equal the
            // byte positions in the file.
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }
    }
}
