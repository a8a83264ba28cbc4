/*
 * Holds one product record as auto-properties with no behaviour: codes and descriptions, tax code,
 * stock and cost figures, image and barcode data, and thirteen-slot runs of sell amounts and sell
 * quantities. Most non-string members are nullable, so null marks a missing value apart from 0;
 * Upload is a plain bool and starts false.
 */
using System;


namespace Integrator
{
    class Product
    {
        public string Code { get; set; }
        public string Group { get; set; }
        public string Description { get; set; }
        public string FullDescription { get; set; }
        public string AltDescription { get; set; }
        public string VatCode { get; set; }
        /// <summary>
        /// Weight uses decimal? while the quantity and cost fields below use double?, so moving
        /// values between them needs an explicit conversion.
        /// </summary>
        public decimal? WeightKG { get; set; }
        public DateTime? DateCreated { get; set; }
        public bool? AllowDiscount { get; set; }
        public double? QtyOH { get; set; }
        public double? AvgCost { get; set; }
        public double? LastCost { get; set; }
        public DateTime? DateOfData { get; set; }
        public bool Upload { get; set; }
        public double? StoreQtyOnHand { get; set; }
        public DateTime? NextPODate { get; set; }
        public string UnitOfMeasure { get; set; }
        public bool? ShowUnitOfMeasure { get; set; }
        public string ActionIND { get; set; }
        public string ImageActionIND { get; set; }
        public string CurrencyCode { get; set; }
        public string ImagePath { get; set; }
        public string Barcode { get; set; }
        public string pageTitle { get; set; }
        /// <summary>
        /// A whole-number nullable int, unlike the double? QtyOH and StoreQtyOnHand.
        /// </summary>
        public int? QtyOnPO { get; set; }




        /// <summary>
        /// Thirteen numbered AmtSellThis slots of nullable decimal, so an unset slot stays null
        /// rather than 0 as it would in Debtor's SalesThis fields.
        /// </summary>
        public decimal? AmtSellThis01 { get; set; }
        public decimal? AmtSellThis02 { get; set; }
        public decimal? AmtSellThis03 { get; set; }
        public decimal? AmtSellThis04 { get; set; }
        public decimal? AmtSellThis05 { get; set; }
        public decimal? AmtSellThis06 { get; set; }
        public decimal? AmtSellThis07 { get; set; }
        public decimal? AmtSellThis08 { get; set; }
        public decimal? AmtSellThis09 { get; set; }
        public decimal? AmtSellThis10 { get; set; }
        public decimal? AmtSellThis11 { get; set; }
        public decimal? AmtSellThis12 { get; set; }
        public decimal? AmtSellThis13 { get; set; }

        /// <summary>
        /// A second run of thirteen nullable decimal slots, numbered 01 to 13 like the AmtSellThis
        /// run.
        /// </summary>
        public decimal? QtySellThis01 { get; set; }
        public decimal? QtySellThis02 { get; set; }
        public decimal? QtySellThis03 { get; set; }
        public decimal? QtySellThis04 { get; set; }
        public decimal? QtySellThis05 { get; set; }
        public decimal? QtySellThis06 { get; set; }
        public decimal? QtySellThis07 { get; set; }
        public decimal? QtySellThis08 { get; set; }
        public decimal? QtySellThis09 { get; set; }
        public decimal? QtySellThis10 { get; set; }
        public decimal? QtySellThis11 { get; set; }
        public decimal? QtySellThis12 { get; set; }
        public decimal? QtySellThis13 { get; set; }
    }
}
