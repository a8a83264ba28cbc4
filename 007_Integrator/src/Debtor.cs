/*
 * Holds one debtor record as a flat set of auto-properties with no behaviour: identity and
 * description, two five-line address blocks, contact details, pricing and payment settings,
 * balances, last invoice and payment figures, flags, and two thirteen-slot runs of sales amounts.
 * Nothing here validates or links the values, so any rules about them live in the code that fills
 * and reads the object.
 */
using System;


namespace Integrator.Data
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly, and it sits in Integrator.Data
    /// rather than in Integrator like the other record types.
    /// </summary>
    class Debtor
    {
        public string DebtorID { get; set; }
        public string Description { get; set; }
        public string DrCategory { get; set; }
        public string DebtorName { get; set; }
        /// <summary>
        /// The delivery address is split over five numbered string fields; any of them can be null,
        /// and none is derived from the others.
        /// </summary>
        public string DelAddress1 { get; set; }
        public string DelAddress2 { get; set; }
        public string DelAddress3 { get; set; }
        public string DelAddress4 { get; set; }
        public string DelAddress5 { get; set; }
        public string PosAddress1 { get; set; }
        public string PosAddress2 { get; set; }
        public string PosAddress3 { get; set; }
        public string PosAddress4 { get; set; }
        public string PosAddress5 { get; set; }
        public string CountryCode { get; set; }
        public string MobileNo { get; set; }
        public string FaxNo { get; set; }
        public string ContactNumber { get; set; }
        /// <summary>
        /// Stored as short, while the price list classes use int for PriceListID, so an int id
        /// needs an explicit cast to go in here and loses its value above 32767.
        /// </summary>
        public short PriceList { get; set; }
        public int PaymentType { get; set; }
        public string EmailID { get; set; }
        public string VatOverrideFlag { get; set; }
        public double? DocDiscount { get; set; }
        public string Word { get; set; }
        public string ContactName { get; set; }
        public string CustomerTerms { get; set; }
        /// <summary>
        /// These money fields are nullable double, so null (no value) stays distinct from 0;
        /// Balance is its own field and is not summed from the others here.
        /// </summary>
        public double? CreditLimit { get; set; }
        public double? CurrentBalance { get; set; }
        public double? ThirtyBalance { get; set; }
        public double? SixtyBalance { get; set; }
        public double? NinetyBalance { get; set; }
        public double? OneTwentyBalance { get; set; }
        public double? OneFiftyBalance { get; set; }
        public double? OneEightyBalance { get; set; }
        public double? Balance { get; set; }
        public DateTime? LastInvDate { get; set; }
        public double? LastInvAmt { get; set; }
        public DateTime? LastPayDate { get; set; }
        public double? LastPayAmt { get; set; }
        public DateTime? DateOfData { get; set; }
        public string SalesPerson { get; set; }
        /// <summary>
        /// Plain bools default to false when a new Debtor is created, unlike the nullable Exempt
        /// further down.
        /// </summary>
        public bool UploadAccountResearch { get; set; }
        public bool Upload { get; set; }
        public bool Blocked { get; set; }
        public string StatementType { get; set; }
        public bool EmailSalesPerson { get; set; }
        public string CurrencyCode { get; set; }
        public string ActionIND { get; set; }
        public string UDF001 { get; set; }
        public bool AllowBusinessPaymentMethod { get; set; }
        public string BusAccount { get; set; }
        public string TaxReference { get; set; }

        public bool AllowProdCategory { get; set; }

        /// <summary>
        /// The thirteen SalesThis and thirteen SalesLast fields are non-nullable decimal, so an
        /// unset slot reads as 0 rather than null, unlike the double? balances above.
        /// </summary>
        public decimal SalesThis01 { get; set; }
        public decimal SalesThis02 { get; set; }
        public decimal SalesThis03 { get; set; }
        public decimal SalesThis04 { get; set; }
        public decimal SalesThis05 { get; set; }
        public decimal SalesThis06 { get; set; }
        public decimal SalesThis07 { get; set; }
        public decimal SalesThis08 { get; set; }
        public decimal SalesThis09 { get; set; }
        public decimal SalesThis10 { get; set; }
        public decimal SalesThis11 { get; set; }
        public decimal SalesThis12 { get; set; }
        public decimal SalesThis13 { get; set; }
        public decimal SalesLast01 { get; set; }
        public decimal SalesLast02 { get; set; }
        public decimal SalesLast03 { get; set; }
        public decimal SalesLast04 { get; set; }
        public decimal SalesLast05 { get; set; }
        public decimal SalesLast06 { get; set; }
        public decimal SalesLast07 { get; set; }
        public decimal SalesLast08 { get; set; }
        public decimal SalesLast09 { get; set; }
        public decimal SalesLast10 { get; set; }
        public decimal SalesLast11 { get; set; }
        public decimal SalesLast12 { get; set; }
        public decimal SalesLast13 { get; set; }
        /// <summary>
        /// Nullable bool, so it has three states: true, false, and null when no value was given.
        /// </summary>
        public bool? Exempt { get; set; }
        public string ExemptRef { get; set; }
        public string DeliveryAddressID { get; set; }
    }
}
