/*
 * Holds one customer's summary as a mutable property bag with no logic, so every value comes from
 * whatever code fills it; unset strings stay null, DateTime values stay at DateTime.MinValue and
 * numbers at zero.
 */
using System;

namespace Sage.PartnerAccounting.Data.Customers
{
    public class CustomerSummaryT
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int Category { get; set; }
        public string CategoryDescription { get; set; }
        /// <summary>
        /// Postal and physical addresses are each split over five numbered string lines rather than
        /// one string, so callers join or split them themselves.
        /// </summary>
        public string PostAddress01 { get; set; }
        public string PostAddress02 { get; set; }
        public string PostAddress03 { get; set; }
        public string PostAddress04 { get; set; }
        public string PostAddress05 { get; set; }
        public string PhysicalAddress01 { get; set; }
        public string PhysicalAddress02 { get; set; }
        public string PhysicalAddress03 { get; set; }
        public string PhysicalAddress04 { get; set; }
        public string PhysicalAddress05 { get; set; }
        public string SalesmanCode { get; set; }
        public string Contact { get; set; }
        public string Telephone { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string ContactDocs { get; set; }
        public string EmailDocs { get; set; }
        public string ContactStatement { get; set; }
        public string EmailStatement { get; set; }
        public string ExemptRef { get; set; }
        public DateTime LastCrDate { get; set; }
        public double LastCrAmount { get; set; }
        public bool Blocked { get; set; }
        public string CountryCode { get; set; }
        public int CurrencyCode { get; set; }
        /// <summary>
        /// CreditLimit is an int, while CurrentBalance and AvailableCredit are double; no member
        /// here derives AvailableCredit from the limit and balance, so whoever fills the object
        /// supplies all three.
        /// </summary>
        public int CreditLimit { get; set; }
        public int PriceRegime { get; set; }
        public bool LinkWeb { get; set; }
        public string GUID { get; set; }
        public DateTime UpdatedOn { get; set; }
        public double CurrentBalance { get; set; }
        public double AvailableCredit { get; set; }
    }
}
