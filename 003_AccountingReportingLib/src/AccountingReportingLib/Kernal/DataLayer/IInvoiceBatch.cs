/*
 * COM contract for a batch of Invoice objects, carrying the keys and settings shared by the whole
 * batch. Invoices are added one at a time and read back as an array. Error, ErrorCode and
 * PollIdentifier have no setter, so through this interface only the implementation fills them and
 * the client reads them.
 */
namespace AccountingReportingLib.Kernal.DataLayer
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("7BF4583C-2566-4154-A61E-B40454A7AD92")]
    public interface IInvoiceBatch
    {
        void AddInvoice(Invoice invoice);

        Invoice[] Invoices
        {
            get;
        }

        void ClearInvoices();

        string BatchID
        {
            get;
            set;
        }

        string Error
        {
            get;
        }

        string ErrorCode
        {
            get;
        }

        string Instruction
        {
            get;
            set;
        }

        string PollIdentifier
        {
            get;
        }

        int ProductID
        {
            get;
            set;
        }

        string ServiceKey
        {
            get;
            set;
        }

        string VendorID
        {
            get;
            set;
        }
    }
}
