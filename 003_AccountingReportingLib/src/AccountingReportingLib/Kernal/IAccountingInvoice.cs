/*
 * COM contract for invoice PDFs and invoice submission. It covers printing, stamping an Invoice
 * onto a PDF, password-protecting a PDF, and processing one invoice or a whole batch. The margin
 * and template-height properties are kept as settings on the object.
 */
namespace AccountingReportingLib.Kernal
{
    using AccountingReportingLib.Kernal.DataLayer;
    using System;
    using System.Runtime.InteropServices;

    [Guid("F7403B70-FCA7-478F-A848-7893B28BB635")]
    public interface IAccountingInvoice
    {
        int bottomPdfMargin { get; set; }

        int leftPdfMargin { get; set; }

        int rightPdfMargin { get; set; }

        int templateHeight { get; set; }

        void LoadAndPrintDoc(string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog);

        void LoadAndStampDoc(Invoice inv, string PdfPath, string PdfSavePath, AccountingInvoice.StampType stampType);

        void LoadStampAndPrintDoc(Invoice inv, string PdfPath, string PrinterName, short Copies, bool showPrintDialog, bool showPrintStatusDialog, AccountingInvoice.StampType stampType);

        void LoadAndPassProtectPdfDoc(string path, string pdfPassword, bool AllowPDFCopyContent, bool AllowPDFEditContent, bool AllowPDFPrint);

        InvoiceBatch ProcessInvoiceBatch(InvoiceBatch batch, int BatchWaitSec);

        /// <summary>
        /// A single invoice takes ServiceKey and VendorID as arguments, whereas a batch carries
        /// them as IInvoiceBatch properties.
        /// </summary>
        Invoice ProcessInvoice(Invoice inv, string ServiceKey, string VendorID, int BatchWaitSec);
    }
}
