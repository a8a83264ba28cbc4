namespace AccountingReportingLib.Models
{
    /// <summary>
    /// AccountingInvoice keeps a field of this type and never reads it; no member of it is called.
    /// The stamp's barcodes are drawn by the PDF library's barcode classes.
    /// </summary>
    internal class DevxBarcodeGen
    {
    }
}
