/*
 * Flattens one item's store, category and group codes, together with their descriptions and the
 * item's pricing, cost and stock figures, into a single row of public properties with no logic.
 * Each description sits beside its code as separate text, so nothing keeps a code and its
 * description consistent.
 */
using System;

namespace Sage.PartnerAccounting.Data.Inventory
{
    public class InventoryStoreSummaryT
    {
        #region Public Properties
        public string Store { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string CategoryCode { get; set; }
        public string CategoryDescription { get; set; }
        public string Barcode { get; set; }
        public string Unit { get; set; }
        public bool Blocked { get; set; }
        public bool PhysicalItem { get; set; }
        public bool SerializedItem { get; set; }
        public bool CommissionItem { get; set; }
        public bool AllowTax { get; set; }
        public string Bin { get; set; }
        public string CommodityCode { get; set; }
        /// <summary>
        /// Quantities and amounts here are double, and converting them to or from decimal needs an
        /// explicit cast.
        /// </summary>
        public double NettMass { get; set; }
        /// <summary>
        /// An unset DateTime reads as DateTime.MinValue rather than null, so an absent date shows
        /// up as that value.
        /// </summary>
        public DateTime UpdatedOn { get; set; }
        public string GroupCode { get; set; }
        public string GroupDescription { get; set; }
        public DateTime LastInvoiceDate { get; set; }
        public DateTime LastPurchaseDate { get; set; }
        public double LastPurchaseAmount { get; set; }
        public double MinimumQuantity { get; set; }
        public double MaximumQuantity { get; set; }
        public double SellingExclusive { get; set; }
        public double SellingInclusive { get; set; }
        public double AvgCost { get; set; }
        public double StockOnHand { get; set; }
        #endregion
    }
}
