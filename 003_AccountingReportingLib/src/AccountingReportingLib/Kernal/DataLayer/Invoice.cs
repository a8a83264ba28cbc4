/*
 * COM contracts for one invoice and for a name/value pair. Each payment channel (EFT, retail,
 * credit card, QR) pairs an instruction string with a Has flag. Further properties hold the
 * references, URLs and barcode forms tied to those channels. InvoiceID, ErrorCode, Error and
 * EFTBanks have no setter here, so a client reads them once the implementation has filled them.
 */
namespace AccountingReportingLib.Kernal.DataLayer
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("C37D0DDF-F3DF-4A7F-AEE4-3AB6EE71B0BC")]
    public interface IInvoice
    {
        string InvoiceID { get; }

        string EFTInstruction { get; set; }

        bool HasEFTPayment { get; set; }

        string RetailInstruction { get; set; }

        bool HasRetailPayment { get; set; }

        string CreditCardInstruction { get; set; }

        bool HasCreditCardPayment { get; set; }

        string QRInstruction { get; set; }

        bool HasQRPayment { get; set; }

        string CustCode { get; set; }

        string DocumentNumber { get; set; }

        string UniqueReference { get; set; }

        string AcceptDeclineText { get; set; }

        string ErrorCode { get; }

        string Error { get; }

        double Amount { get; set; }

        bool Budget { get; set; }

        string Description { get; set; }

        string Email { get; set; }

        string ExtraField301 { get; set; }

        string ExtraField302 { get; set; }

        string ExtraField303 { get; set; }

        string EFTReference { get; set; }

        string CreditCardReference { get; set; }

        string CreditCardUrl { get; set; }

        string QRReference { get; set; }

        string QRUrl { get; set; }

        string RetailBarcodeNumber { get; set; }

        string RetailBarcodeString { get; set; }

        string RetailBarcodeHexString { get; set; }

        NameValue[] EFTBanks { get; }

        /// <summary>
        /// The array is passed by ref, so the implementation can replace the caller's array
        /// outright rather than only change its elements.
        /// </summary>
        void PopulateBanks(ref NameValue[] banks);

        string SupportMessage { get; set; }
    }

    [Guid("EC69F64D-0547-4448-9B8C-0926BE95A44F")]
    public interface INameValue
    {
        string Name
        {
            get;
            set;
        }

        string Value
        {
            get;
            set;
        }
    }
}
