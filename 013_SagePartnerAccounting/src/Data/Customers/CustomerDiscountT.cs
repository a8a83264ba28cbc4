/*
 * Stores one customer-and-item discount record with three quantity tiers, a price and an including
 * price for each tier, and an expiry date; every quantity and price is a decimal.
 */
using System;

namespace Sage.PartnerAccounting.Data.Customers
{
	internal class CustomerDiscountT
	{
		private string CustomerCode { get; set; }

		private string ItemCode { get; set; }

		private System.Decimal Qty1 { get; set; }

		private System.Decimal Qty2 { get; set; }

		private System.Decimal Qty3 { get; set; }

		private System.Decimal Price1 { get; set; }

		private System.Decimal Price2 { get; set; }

		private System.Decimal Price3 { get; set; }

		private System.DateTime ExpDate { get; set; }

		private System.Decimal IncPrice1 { get; set; }

		private System.Decimal IncPrice2 { get; set; }

		private System.Decimal IncPrice3 { get; set; }
	}
}
