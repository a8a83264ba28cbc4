/*
 * Stamps pay details onto an invoice PDF, prints or password-protects PDFs, and sends invoices to
 * two web services to get their pay references. CreateInvoice loads the PDF and draws one column
 * per payment method inside a template rectangle set by the margin and height properties, then
 * returns the result as a stream. LoadAndStampDoc saves that stream to disk, while
 * LoadStampAndPrintDoc hands it to a viewer for PrintDoc. ProcessInvoice and ProcessInvoiceBatch
 * call the services, read the XML answer into a NewDataSet, and use CreateContext to copy each
 * invoice's row back by UniqueReference. Failures inside the service calls are recorded as
 * ErrorCode and Error rather than thrown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using AccountingReportingLib.Kernal.DataLayer;
using AccountingReportingLib.Models;
using DevExpress.XtraPdfViewer;
using NifServiceContracts;
using PayNowServiceContracts;
using PdfFontSupport;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Barcode;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using Syncfusion.Pdf.Tables;

namespace AccountingReportingLib.Kernal
{
    /// <summary>
    /// The Guid fixes the class id that COM clients see, and ClassInterfaceType.None means they
    /// reach the class only through IAccountingInvoice.
    /// </summary>
    [Guid("23738A1A-B8E4-4F21-A0A6-E13600CB65A7")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AccountingInvoice : IAccountingInvoice
    {

        #region "Private Attributes"
        private readonly string _appName;

        private readonly int _dlId;

        /// <summary>
        /// These start at zero and are read only when stamping, so they must be set first. If none
        /// are set, the template has zero size and sits on the page's bottom-left corner.
        /// </summary>
        private int _leftPdfMargin,
                    _rightPdfMargin,
                    _bottomPdfMargin,
                    _templateHeight;


        /// <summary>
        /// Turns the pixel settings into points, the unit the loaded page is measured in. At 96
        /// pixels and 72 points to the inch, 96 pixels become 72 points.
        /// </summary>
        private PdfUnitConvertor convertor = new PdfUnitConvertor();
        private DevxBarcodeGen devexbarcodeGen;
        /// <summary>
        /// Static, so every instance creates its Arial fonts through the same registry.
        /// </summary>
        private static readonly PdfFontRegistry fontRegistry = new PdfFontRegistry();

        /// <summary>
        /// The margins and the template's height are in pixels (96 to the inch).
        /// </summary>
        public int leftPdfMargin
        {
            get { return _leftPdfMargin; }
            set { _leftPdfMargin = value; }
        }
        public int rightPdfMargin
        {
            get { return _rightPdfMargin; }
            set { _rightPdfMargin = value; }
        }
        public int bottomPdfMargin
        {
            get { return _bottomPdfMargin; }
            set { _bottomPdfMargin = value; }
        }
        public int templateHeight
        {
            get { return _templateHeight; }
            set { _templateHeight = value; }
        }

        #endregion "Private Attributes"

        #region Public Methods

        /// <summary>
        /// Sets nothing; the margin and height properties must be assigned before a stamp.
        /// </summary>
        public AccountingInvoice()
        {
            }


        /// <summary>
        /// Stamps the invoice's pay data on the first or last page of the PDF, in the template area:
        /// the page's width less the left and right margins, templateHeight high, standing on the
        /// bottom margin. Each payment the invoice has gets an equal column, in the order EFT,
        /// retail, credit card, QR: its instruction, then the EFT reference and banks, the retail
        /// barcode and its number, the credit card reference and link, or the QR reference and code.
        /// The stamped document is returned, and saved to outputPath unless that is null.
        /// </summary>
        private MemoryStream CreateInvoice(Invoice invoice, string pdfPath, string outputPath, StampType stampType)
        {
            PdfLoadedDocument document = new PdfLoadedDocument(pdfPath);
            // Only FirstPage picks page one; LastPage, or any other value, picks the last page.
            PdfPageBase page = stampType == StampType.FirstPage ? document.Pages[0] : document.Pages[document.Pages.Count - 1];
            float left = convertor.ConvertFromPixels(_leftPdfMargin, PdfGraphicsUnit.Point);
            float right = convertor.ConvertFromPixels(_rightPdfMargin, PdfGraphicsUnit.Point);
            float bottom = convertor.ConvertFromPixels(_bottomPdfMargin, PdfGraphicsUnit.Point);
            float height = convertor.ConvertFromPixels(_templateHeight, PdfGraphicsUnit.Point);
            // The rectangle's Y is measured from the top of the page. For example, a page 595 by
            // 842 points with 36-point margins and a 144-point template gives a rectangle at Y 662
            // (842 - 36 - 144), 523 points wide.
            RectangleF template = new RectangleF(left, page.Size.Height - bottom - height, page.Size.Width - left - right, height);

            int payments = (invoice.HasEFTPayment ? 1 : 0) + (invoice.HasRetailPayment ? 1 : 0) + (invoice.HasCreditCardPayment ? 1 : 0) + (invoice.HasQRPayment ? 1 : 0);
            // Math.Max keeps the division off zero when the invoice has no payment; in that case
            // no column is drawn. With 523 points and three payments, each column is 174.33 points
            // and the content is 170.33 points, which leaves a 4-point gap.
            float columnWidth = template.Width / Math.Max(1, payments);
            float width = columnWidth - 4;
            // x moves one column right after each drawn payment, so any payment that is absent
            // leaves no empty slot.
            float x = template.X;
            PdfFont font = fontRegistry.CreateFont("Arial", 8, PdfFontStyle.Regular);
            PdfFont boldFont = fontRegistry.CreateFont("Arial", 8, PdfFontStyle.Bold);
            PdfStringFormat format = new PdfStringFormat(PdfTextAlignment.Left);
            PdfStringFormat centred = new PdfStringFormat(PdfTextAlignment.Center);
            PdfGraphics graphics = page.Graphics;

            if (invoice.HasEFTPayment)
            {
                // Each column starts at the template's top. DrawText returns the y just below the
                // text, so each following item stacks under the one before it.
                float y = DrawText(graphics, invoice.EFTInstruction, font, format, x, template.Y, width);
                y = DrawText(graphics, invoice.EFTReference, boldFont, format, x, y, width);
                // The bank list becomes a two-column table because PdfLightTable draws from a
                // DataSource.
                DataTable banks = new DataTable();
                banks.Columns.Add("Name");
                banks.Columns.Add("Value");
                foreach (NameValue bank in invoice.EFTBanks)
                    banks.Rows.Add(bank.Name, bank.Value);
                new PdfLightTable { DataSource = banks }.Draw(graphics, new PointF(x, y), width);
                x += columnWidth;
            }
            if (invoice.HasRetailPayment)
            {
                float y = DrawText(graphics, invoice.RetailInstruction, font, format, x, template.Y, width);
                // The barcode is at most 40 points high and leaves room for its number below. For
                // example, with the template bottom at 806, y at 700 and a 10-point number, the
                // bar is Min(40, 96) = 40. If the text already reaches the bottom, the bar's
                // height is 0 or less, so the bar is skipped but the number is still drawn.
                float barHeight = Math.Min(40, template.Bottom - y - GetStringHeight(invoice.RetailBarcodeNumber, width, font, centred).Height);
                if (!string.IsNullOrEmpty(invoice.RetailBarcodeString) && barHeight > 0)
                {
                    new PdfCode128Barcode(invoice.RetailBarcodeString) { Size = new SizeF(width, barHeight) }.Draw(page, new PointF(x, y));
                    y += barHeight;
                }
                DrawText(graphics, invoice.RetailBarcodeNumber, font, centred, x, y, width);
                x += columnWidth;
            }
            if (invoice.HasCreditCardPayment)
            {
                float y = DrawText(graphics, invoice.CreditCardInstruction, font, format, x, template.Y, width);
                y = DrawText(graphics, invoice.CreditCardReference, boldFont, format, x, y, width);
                DrawText(graphics, invoice.CreditCardUrl, font, format, x, y, width);
                x += columnWidth;
            }
            if (invoice.HasQRPayment)
            {
                float y = DrawText(graphics, invoice.QRInstruction, font, format, x, template.Y, width);
                y = DrawText(graphics, invoice.QRReference, boldFont, format, x, y, width);
                // The QR code is square and limited by both the column width and the height left.
                // With a width of 170 and 60 points left, the side is 60 and the code is centred
                // at x + 55.
                float side = Math.Min(width, template.Bottom - y);
                if (!string.IsNullOrEmpty(invoice.QRUrl) && side > 0)
                    new PdfQRBarcode { Text = invoice.QRUrl, Size = new SizeF(side, side) }.Draw(page, new PointF(x + (width - side) / 2, y));
            }

            // The document is saved to memory before Close(true) releases it, and the same bytes
            // go to outputPath. Position is reset so the caller reads from the start. The caller
            // owns the stream and must dispose it.
            MemoryStream stream = new MemoryStream();
            document.Save(stream);
            document.Close(true);
            if (outputPath != null)
                File.WriteAllBytes(outputPath, stream.ToArray());
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The size of the text wrapped to maxWidth.
        /// </summary>
        private SizeF GetStringHeight(string s, float maxWidth, PdfFont font, PdfStringFormat stringFormat)
        {
            // Passing maxWidth makes the measurement wrap, so the height covers every wrapped
            // line.
            return font.MeasureString(s, maxWidth, stringFormat);
        }

        /// <summary>
        /// Encrypts the PDF in place: it opens only with the password, and lets its reader copy,
        /// edit and print as asked.
        /// </summary>
        public void LoadAndPassProtectPdfDoc(string path, string pdfPassword, bool AllowPDFCopyContent, bool AllowPDFEditContent, bool AllowPDFPrint)
        {
            PdfLoadedDocument document = new PdfLoadedDocument(path);
            PdfSecurity security = document.Security;
            security.UserPassword = pdfPassword;
            // Default clears any earlier grants, and each allowed right is then OR'ed back in.
            security.Permissions = PdfPermissionsFlags.Default;
            if (AllowPDFCopyContent)
                security.Permissions |= PdfPermissionsFlags.CopyContent;
            if (AllowPDFEditContent)
                security.Permissions |= PdfPermissionsFlags.EditContent;
            if (AllowPDFPrint)
                security.Permissions |= PdfPermissionsFlags.Print;
            // Overwrites the file it was loaded from.
            document.Save(path);
            document.Close(true);
        }


        public void LoadAndStampDoc(Invoice inv, string PdfPath, string PdfSavePath, StampType stampType)
        {
            // Only the saved file is wanted here, so the returned stream is disposed at once. With
            // a null PdfSavePath, the stamp is done but nothing is kept.
            CreateInvoice(inv, PdfPath, PdfSavePath, stampType).Dispose();
        }


        public void LoadStampAndPrintDoc(Invoice inv, string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog, StampType stampType)
        {
            // A null outputPath keeps the stamped copy in memory only. The viewer prints from the
            // stream, and both are disposed afterwards.
            using (MemoryStream stream = CreateInvoice(inv, PdfPath, null, stampType))
            using (PdfViewer viewer = new PdfViewer())
            {
                viewer.LoadDocument(stream);
                PrintDoc(viewer, PrinterName, Copies, showPrintDialog, showPrintStatusDialog);
            }
        }


        /// <summary>
        /// Prints the file as it is, with no stamp.
        /// </summary>
        public void LoadAndPrintDoc(string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog)
        {
            using (PdfViewer viewer = new PdfViewer())
            {
                viewer.LoadDocument(PdfPath);
                PrintDoc(viewer, PrinterName, Copies, showPrintDialog, showPrintStatusDialog);
            }
        }

        /// <summary>
        /// Sends the invoices to the NIF service as one batch file, then fetches the answer under the
        /// token it gave (kept as PollIdentifier) and fills in each invoice from it. A batch that is
        /// refused, times out after BatchWaitSec or can't be sent gets the batch's ErrorCode and Error.
        /// </summary>
        public InvoiceBatch ProcessInvoiceBatch(InvoiceBatch batch, int BatchWaitSec)
        {
            // Rows.Add is positional, so the values must follow the order of the columns in the
            // Batch and Invoice tables.
            NewDataSet file = new NewDataSet();
            file.Batch.Rows.Add(batch.BatchID, batch.Instruction, batch.ProductID, batch.VendorID);
            foreach (Invoice invoice in batch.Invoices)
                file.Invoice.Rows.Add(invoice.UniqueReference, invoice.CustCode, invoice.DocumentNumber, invoice.Description, invoice.Email, invoice.ExtraField301, invoice.ExtraField302, invoice.ExtraField303, invoice.AcceptDeclineText, invoice.Amount, invoice.Budget);
            StringWriter xml = new StringWriter();
            file.WriteXml(xml);

            NorsaToNifContractClient client = new NorsaToNifContractClient();
            try
            {
                // The timeout covers each call on the channel, so the upload and the request each
                // get BatchWaitSec.
                client.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(BatchWaitSec);
                // The token is kept on the batch even if the request that follows fails.
                batch.PollIdentifier = client.BatchFileUpload(batch.ServiceKey, xml.ToString());
                NewDataSet result = new NewDataSet();
                result.ReadXml(new StringReader(client.RequestPayNowInvoice(batch.ServiceKey, batch.PollIdentifier)));
                client.Close();
                foreach (Invoice invoice in batch.Invoices)
                {
                    // A foreach variable can't be passed by ref, so each invoice goes through a
                    // local.
                    Invoice inv = invoice;
                    CreateContext(ref inv, result);
                }
            }
            catch (Exception ex)
            {
                // Abort, not Close, because closing a faulted WCF channel throws again.
                client.Abort();
                batch.ErrorCode = ErrorCodeOf(ex);
                batch.Error = ex.Message;
            }
            return batch;
        }

        /// <summary>
        /// Sends the invoice to the pay-now service and fills it in from the answer; one the service
        /// refuses, or that times out after InvWaitSec or can't be sent, gets ErrorCode and Error.
        /// </summary>
        public Invoice ProcessInvoice(Invoice inv, string ServiceKey, string VendorID, int InvWaitSec)
        {
            PayNowContractClient client = new PayNowContractClient();
            try
            {
                client.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(InvWaitSec);
                NewDataSet result = new NewDataSet();
                // Amount is cast to decimal for the service call.
                result.ReadXml(new StringReader(client.CreateInvoice(ServiceKey, VendorID, (decimal)inv.Amount, inv.UniqueReference, inv.Description, inv.Email, inv.ExtraField301, inv.ExtraField302, inv.ExtraField303, inv.AcceptDeclineText)));
                client.Close();
                CreateContext(ref inv, result);
            }
            catch (Exception ex)
            {
                client.Abort();
                inv.ErrorCode = ErrorCodeOf(ex);
                inv.Error = ex.Message;
            }
            return inv;
        }


        #endregion Public Methods

        #region Internal Methods



        /// <summary>
        /// Fills the invoice from its row of the service's answer, the one with its UniqueReference.
        /// </summary>
        private void CreateContext(ref Invoice invoice, NewDataSet invoiceDataSet)
        {
            // The first row whose UniqueReference matches wins, and any later duplicates are
            // ignored. If no row matches, the invoice gets the NoResult code.
            foreach (DataRow row in invoiceDataSet.Invoice.Rows)
            {
                if (Value(row, "UniqueReference") != invoice.UniqueReference)
                    continue;
                invoice.InvoiceID = Value(row, "InvoiceID");
                // The service's own ErrorCode and Error replace whatever the invoice held; a null
                // column clears them.
                invoice.ErrorCode = Value(row, "ErrorCode");
                invoice.Error = Value(row, "Error");
                invoice.EFTReference = Value(row, "EFTReference");
                invoice.CreditCardReference = Value(row, "CreditCardReference");
                invoice.CreditCardUrl = Value(row, "CreditCardUrl");
                invoice.QRReference = Value(row, "QRReference");
                invoice.QRUrl = Value(row, "QRUrl");
                invoice.RetailBarcodeNumber = Value(row, "RetailBarcodeNumber");
                invoice.RetailBarcodeString = Value(row, "RetailBarcodeString");
                invoice.RetailBarcodeHexString = Value(row, "RetailBarcodeHexString");
                invoice.SupportMessage = Value(row, "SupportMessage");
                return;
            }
            invoice.ErrorCode = "NoResult";
            invoice.Error = "The service answered nothing for this invoice.";
        }

        private static string Value(DataRow row, string column)
        {
            // A DBNull cell becomes null, not an empty string, so the comparison with
            // UniqueReference fails for a row with no reference.
            return row.IsNull(column) ? null : row[column].ToString();
        }

        private static string ErrorCodeOf(Exception ex)
        {
            FaultException fault = ex as FaultException;
            // A service fault gives its fault code name. Any other exception gives its type name,
            // such as "TimeoutException".
            return fault != null ? fault.Code.Name : ex.GetType().Name;
        }

        /// <summary>
        /// Draws the text wrapped to the width from y down, and returns the y below it.
        /// </summary>
        private float DrawText(PdfGraphics graphics, string s, PdfFont font, PdfStringFormat format, float x, float y, float width)
        {
            // The rectangle is exactly as tall as the wrapped text, which keeps the y that this
            // method returns accurate.
            SizeF size = GetStringHeight(s, width, font, format);
            graphics.DrawString(s, font, PdfBrushes.Black, new RectangleF(x, y, width, size.Height), format);
            return y + size.Height;
        }

        private static void PrintDoc(PdfViewer viewer, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog)
        {
            // Collate keeps each copy's pages together when Copies is above one. The same settings
            // go to the dialog or straight to the printer.
            PrinterSettings settings = new PrinterSettings { PrinterName = PrinterName, Copies = Copies, Collate = true };
            viewer.ShowPrintStatusDialog = showPrintStatusDialog;
            if (showPrintDialog)
                viewer.ShowPrintDialog(settings);
            else
                viewer.Print(settings);
        }


        #endregion Internal Methods

        /// <summary>
        /// FirstPage is 1 and LastPage is 2. CreateInvoice compares only against FirstPage, so any
        /// other value acts as LastPage.
        /// </summary>
        public enum StampType
        {
            FirstPage = 1,
            LastPage = 2
        }
    }
}
