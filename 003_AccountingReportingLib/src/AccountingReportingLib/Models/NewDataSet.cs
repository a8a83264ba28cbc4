namespace AccountingReportingLib.Models
{
    using System;
    using System.Data;

    /// <summary>
    /// The invoice data the pay-now services exchange as a DataSet's XML: a batch file sent to the
    /// NIF service holds one Batch row and its Invoice rows; an answer holds one Invoice row per
    /// invoice sent, matched to it by UniqueReference, with its result or its error.
    /// </summary>
    internal class NewDataSet : DataSet
    {
        public NewDataSet() : base("NewDataSet")
        {
            Batch = Tables.Add("Batch");
            Batch.Columns.Add("BatchID");
            Batch.Columns.Add("Instruction");
            Batch.Columns.Add("ProductID", typeof(int));
            Batch.Columns.Add("VendorID");
            Invoice = Tables.Add("Invoice");
            foreach (string column in new[] { "UniqueReference", "CustCode", "DocumentNumber", "Description", "Email", "ExtraField301", "ExtraField302", "ExtraField303", "AcceptDeclineText" })
                Invoice.Columns.Add(column);
            Invoice.Columns.Add("Amount", typeof(double));
            Invoice.Columns.Add("Budget", typeof(bool));
            foreach (string column in new[] { "InvoiceID", "ErrorCode", "Error", "EFTReference", "CreditCardReference", "CreditCardUrl", "QRReference", "QRUrl", "RetailBarcodeNumber", "RetailBarcodeString", "RetailBarcodeHexString", "SupportMessage" })
                Invoice.Columns.Add(column);
        }

        public DataTable Batch { get; private set; }

        public DataTable Invoice { get; private set; }
    }
}
