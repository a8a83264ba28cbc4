/*
 * Holds one inventory item's master values as public auto-properties with no validation: codes and
 * text, flags, tax types, three user-defined text slots and three numeric slots, and a GUID kept
 * as a string.
 */
using System;

namespace Sage.PartnerAccounting.Data.Inventory
{
    public class InventoryT
    {
        #region Public Properties
        public string Category { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// DiscountType, SalesTaxType and PurchTaxType are ints, so an unset one reads 0, the same
        /// as an explicit 0.
        /// </summary>
        public int DiscountType { get; set; }
        public bool Blocked { get; set; }
        public bool Fixed { get; set; }
        public bool ShowQty { get; set; }
        public bool Physical { get; set; }
        public string UnitSize { get; set; }
        public int SalesTaxType { get; set; }
        public int PurchTaxType { get; set; }
        public string GlCode { get; set; }
        public bool AllowTax { get; set; }
        public bool LinkWeb { get; set; }
        public bool CommisionItem { get; set; }
        public bool SerialItem { get; set; }
        public string Picture { get; set; }
        public string UserDefText01 { get; set; }
        public string UserDefText02 { get; set; }
        public string UserDefText03 { get; set; }
        /// <summary>
        /// The UserDefNum slots are Double, so a value such as 0.1 is stored as the nearest binary
        /// fraction.
        /// </summary>
        public Double UserDefNum01 { get; set; }
        public Double UserDefNum02 { get; set; }
        public Double UserDefNum03 { get; set; }
        public string CommodityCode { get; set; }
        public Double Nettmass { get; set; }
        public DateTime UpdatedOn { get; set; }
        /// <summary>
        /// GUID is a plain string with no format enforced, and Guid.Parse throws FormatException on
        /// text that isn't a GUID.
        /// </summary>
        public string GUID { get; set; }
        #endregion
    }
}
