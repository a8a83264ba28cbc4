namespace AccountingReportingLib.Kernal.DataLayer {
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Invoices sent to the pay-now service together; ProcessInvoiceBatch fills in each invoice's
    /// result, and the batch's PollIdentifier, or its ErrorCode and Error.
    /// </summary>
    [ComVisible(true)]
    [Guid("EBE9C642-5A1D-4509-9D39-BD22F4E15706")]
    [ClassInterface(ClassInterfaceType.None)]
    public class InvoiceBatch : IInvoiceBatch {

        List<Invoice> invoices = new List<Invoice>();

        public void AddInvoice(Invoice invoice) {
            invoices.Add(invoice);
        }

        public Invoice[] Invoices {
            get {
                return invoices.ToArray();
            }
        }

        public void ClearInvoices() {
            invoices.Clear();
        }

        public string BatchID { get;set; }

        public string Error { get; internal set; }

        public string ErrorCode { get; internal set; }

        public string Instruction { get;set; }

        public string PollIdentifier { get; internal set; }

        public int ProductID { get;set; }

        public string ServiceKey { get;set; }

        public string VendorID { get;set; }
    }
}
