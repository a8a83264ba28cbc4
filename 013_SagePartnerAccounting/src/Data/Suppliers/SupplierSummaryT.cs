/*
 * Gives a condensed supplier view with no logic: code and category with their descriptions, a
 * single Balance and PurchasesYTD in place of the thirteen-slot blocks of SupplierMasterT, postal
 * and physical addresses, and contact fields.
 */
using System;

namespace Sage.PartnerAccounting.Data.Suppliers
{
    public class SupplierSummaryT
    {
        #region Public Properties
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// CategoryCode is an int like SupplierCategoryT.Code, and CategoryDescription is carried
        /// beside it as separate text.
        /// </summary>
        public int CategoryCode { get; set; }
        public string CategoryDescription { get; set; }
        /// <summary>
        /// Balance and PurchasesYTD are doubles, so copying them into a decimal needs an explicit
        /// cast.
        /// </summary>
        public Double Balance { get; set; }
        public Double PurchasesYTD { get; set; }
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
        public string ExemptRef { get; set; }
        public DateTime LastCrDate { get; set; }
        public Double LastCrAmount { get; set; }
        public bool Blocked { get; set; }
        public bool OpenItem { get; set; }
        public bool IncExc { get; set; }
        public string CountryCode { get; set; }
        public int CurrencyCode { get; set; }
        /// <summary>
        /// CreditLimit is an int here as on SupplierMasterT, so the value copies across without a
        /// cast.
        /// </summary>
        public int CreditLimit { get; set; }
        public string Contact { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public DateTime UpdatedOn { get; set; }
        #endregion
    }
}
