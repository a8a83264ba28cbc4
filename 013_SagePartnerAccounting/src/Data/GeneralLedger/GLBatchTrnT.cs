/*
 * Carries one line of a general ledger batch: account and GDC, period and date, entry type,
 * amounts and tax in three currency views, exchange rates and assorted flags. Several properties
 * have initializers, so a new instance starts with set values, some of them non-zero, that a
 * caller building a line must override where they do not fit.
 */
using System;

namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class GLBatchTrnT
	{
		public short LineNum { get; set; } = 0;

		public short DiscountTaxType { get; set; } = 0;

		public string GDC { get; set; }

		public string Account { get; set; }

		public string Spare { get; set; }

		public short CurrencyCode { get; set; } = 0;

		public short DRCREntryMethod { get; set; }

		public short BankEntryMethod { get; set; }

		public short Period { get; set; }

		public DateTime Date { get; set; }

		public short EntryType { get; set; }

		public string BatchRef { get; set; }

		public string JobCode { get; set; }

		/// <summary>
		/// Amount and TaxAmount each have a this-currency and a bank-currency counterpart, all
		/// doubles, so a line holds six money figures in total.
		/// </summary>
		public double Amount { get; set; }

		public double TaxAmount { get; set; }

		public double ThisCurrTaxAmount { get; set; }

		public double BankTaxAmount { get; set; }

		public double ThisCurrAmount { get; set; }

		public double BankCurrAmount { get; set; }

		/// <summary>
		/// Starts at 1 rather than the int default of 0, so a new line has this flag set unless a
		/// caller clears it.
		/// </summary>
		public short ReconFlag { get; set; } = 1;

		public string Description { get; set; }

		public short TaxType { get; set; } = 0;

		public string CountryCode { get; set; }

		/// <summary>
		/// Generate starts as an empty string, and PayBased and RoundFunny as "N", so these text
		/// fields are not null on a fresh instance.
		/// </summary>
		public String Generate { get; set; } = "";

		public String PayBased { get; set; } = "N";

		public short UserID { get; set; }

		public bool WhichUserDef { get; set; }

		public String LinkAccount { get; set; }

		public Boolean UpdateReconFlag { get; set; }

		/// <summary>
		/// Both rates start at 1.0, not 0, so a line built without setting them carries a rate of
		/// one.
		/// </summary>
		public double ExchangeRate { get; set; } = 1.0;

		public double BankExchangeRate { get; set; } = 1.0;

		public short DiscFlag { get; set; } = 0;

		/// <summary>
		/// Starts at -1, unlike the other short flags here, which start at 0.
		/// </summary>
		public short TaxIncluded { get; set; } = -1;

		public String AllocationAccount { get; set; }

		public int BatchID { get; set; } = 0;

		public double DiscountAmount { get; set; } = 0.0;

		public String RoundFunny { get; set; } = "N";

	}
}
