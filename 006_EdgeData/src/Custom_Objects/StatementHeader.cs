/*
 * A property bag with no logic of its own. Partner.getStatementHeaders fills one per document,
 * setting AddressLine1 to AddressLine5 but leaving AddressLine6, AddressLine7 and the terms
 * messages unset.
 */
using System;

namespace Edge_Data.Custom_Objects
{
    /// <summary>
    /// One document on a customer's statement, as the connectors read it and the Integrator keeps it
    /// in eDebtorStatementHeader; its lines are StatementLine, tied by DebtorID and DocumentNumber.
    /// </summary>
    public class StatementHeader
    {
        public string DebtorID { get; set; }
        public string DocumentNumber { get; set; }
        /// <summary>
        /// Text, not a type number: "Tax Invoice", "Credit Note" or "Debit Note" as Partner writes
        /// it.
        /// </summary>
        public string DocumentType { get; set; }
        public DateTime DocumentDate { get; set; }
        public string Reference { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string AddressLine5 { get; set; }
        public string AddressLine6 { get; set; }
        public string AddressLine7 { get; set; }
        public string ContactPerson { get; set; }
        public string ContactNumber { get; set; }
        public string Period { get; set; }
        public DateTime DueDate { get; set; }
        public decimal ExclTotal { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalDiscount { get; set; }
        /// <summary>
        /// Credit notes carry negative totals here, and ExclTotal is derived as InclTotal less
        /// TotalTax.
        /// </summary>
        public decimal InclTotal { get; set; }
        /// <summary>
        /// Zero once the document is paid, otherwise the whole signed InclTotal.
        /// </summary>
        public decimal OutstandingAmt { get; set; }
        public string Message1 { get; set; }
        public string Message2 { get; set; }
        public string Message3 { get; set; }
        public string TermsMessage1 { get; set; }
        public string TermsMessage2 { get; set; }
        public string TermsMessage3 { get; set; }
        public bool Inclusive { get; set; }
        public string RepCode { get; set; }
        public decimal DiscountPercent { get; set; }
        /// <summary>
        /// Partner sets "A" on every header it builds.
        /// </summary>
        public string ActionIND { get; set; }
    }
}
