namespace AccountingReportingLib.Kernal.DataLayer {
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("CBC7DB0A-B7A9-4EB2-B73A-5F7A6F14E3A7")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Invoice : IInvoice {

        /// <summary>
        /// Every string property starts as null, every flag as false and Amount as zero.
        /// </summary>
        public Invoice() {

        }

        /// <summary>
        /// "InvoiceID" : This is the Invoice ID number.
        /// </summary>
        public string InvoiceID { get;internal set; }

        /// <summary>
        /// "EFTInstruction" : This is a general instruction available from the Invoice
        /// properties for what EFT reference to use and what bank to use.
        /// </summary>
        public string EFTInstruction { get;set; }

        /// <summary>
        /// "HasEFTPayment" : This is a boolean that indicates if the invoice is an EFT payment.
        /// </summary>
        public bool HasEFTPayment { get;set; }

        /// <summary>
        /// "RetailInstruction" : This is a general instruction available from the Invoice
        /// properties for what retail reference to use.
        /// </summary>
        public string RetailInstruction { get;set; }

        /// <summary>
        /// "HasRetailPayment" : This is a boolean that indicates if the invoice is a retail payment.
        /// </summary>
        public bool HasRetailPayment { get;set; }

        /// <summary>
        /// "CreditCardInstruction" : This is a general instruction available from the Invoice
        /// properties for the credit card.
        /// </summary>
        public string CreditCardInstruction { get;set; }

        /// <summary>
        /// "HasCreditCardPayment" : This is a boolean that indicates if the invoice is a credit card payment.
        /// </summary>
        public bool HasCreditCardPayment { get;set; }

        /// <summary>
        /// "QRInstruction" : This is a general instruction available from the Invoice
        /// properties for the quick-response code.
        /// </summary>
        public string QRInstruction { get;set; }

        /// <summary>
        /// "HasQRPayment" : This is a boolean that indicates if the invoice is a QR code payment.
        /// </summary>
        public bool HasQRPayment { get;set; }

        /// <summary>
        /// "CustCode" : This is the code of the recipient of the invoice.
        /// </summary>
        public string CustCode { get;set; }

        /// <summary>
        /// "DocumentNumber" : This is the document number of the invoice.
        /// </summary>
        public string DocumentNumber { get;set; }

        /// <summary>
        /// "UniqueReference" : This is a unique identifier for the invoice that can be used for
        /// any payment method.
        /// </summary>
        public string UniqueReference { get;set; }

        /// <summary>
        /// Free text for the invoice; it has no default, so it stays null until a caller sets it.
        /// </summary>
        public string Description { get;set; }

        /// <summary>
        /// "ErrorCode" : This is any type of error code that may aid in technical support troubleshooting any
        /// issues that may have arisen.
        /// </summary>
        public string ErrorCode { get; internal set; }

        /// <summary>
        /// "Error" : This is any type of human-readable error that may be displayed.
        /// </summary>
        public string Error { get; internal set; }

        /// <summary>
        /// "Amount" : This is the amount that the invoice is for.
        /// </summary>
        public double Amount { get;set; }

        /// <summary>
        /// "Budget" : This is a boolean that reports if the invoice is a budget (or) regular invoice.
        /// </summary>
        public bool Budget { get;set; }

        /// <summary>
        /// "ExtraField301" : This is an arbitrary populated text field with no meaning.
        /// </summary>
        public string ExtraField301 { get;set; }

        /// <summary>
        /// "ExtraField302" : This is an arbitrary populated text field with no meaning.
        /// </summary>
        public string ExtraField302 { get;set; }

        /// <summary>
        /// "ExtraField303" : This is an arbitrary populated text field with no meaning.
        /// </summary>
        public string ExtraField303 { get;set; }

        /// <summary>
        /// This and the reference, URL and barcode properties below have no defaults and stay null
        /// until set.
        /// </summary>
        public string Email { get;set; }

        public string AcceptDeclineText { get;set; }

        public string EFTReference { get;set; }

        public string CreditCardReference { get;set; }

        public string CreditCardUrl { get;set; }

        public string QRReference { get;set; }

        public string QRUrl { get;set; }

        public string RetailBarcodeNumber { get;set; }

        public string RetailBarcodeString { get;set; }

        public string RetailBarcodeHexString { get;set; }
        
        /// <summary>
        /// Returns a fresh array on every read, so callers cannot change the internal list through
        /// it; it is empty until PopulateBanks fills it.
        /// </summary>
        public NameValue[] EFTBanks {
            get {
                return banks.ToArray();
            }
        }
        /// <summary>
        /// The backing list for EFTBanks; it is only changed through the internal AddBank and
        /// ClearBanks.
        /// </summary>
        List<NameValue> banks = new List<NameValue>();
        /// <summary>
        /// Replaces the bank list with the array's banks; the array itself is left as it is.
        /// </summary>
        public void PopulateBanks(ref NameValue[] banks) {
            ClearBanks();
            foreach (NameValue bank in banks)
                AddBank(bank);
        }
        /// <summary>
        /// Duplicates are not checked, so adding the same bank twice lists it twice in EFTBanks.
        /// </summary>
        internal void AddBank(NameValue bank) {
            banks.Add(bank);
        }
        /// <summary>
        /// Empties the bank list.
        /// </summary>
        internal void ClearBanks() {
            banks.Clear();
        }
        // For arbitrary messaging to the user.
        public string SupportMessage { get; set; }
    }

}
