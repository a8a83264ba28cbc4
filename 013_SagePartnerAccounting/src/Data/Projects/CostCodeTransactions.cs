/*
 * Records one cost code transaction: cost code, account, period and date, entry and tax types, a
 * reference, decimal amounts and tax in base, this-currency and bank-currency forms, a
 * description, user, link account and an integer sync link.
 */
using System;

namespace Sage.PartnerAccounting.Data.Projects
{
	public class CostCodeTransactions
	{
		public string Costcode { get; set; }

		public string Account { get; set; }

		public int Period { get; set; }

		public DateTime Ddate { get; set; }

		public int Entrytype { get; set; }

		public string Reference { get; set; }

		public int Taxtype { get; set; }

		public decimal Amount { get; set; }

		public decimal Taxamount { get; set; }

		public decimal Thiscurramount { get; set; }

		public decimal Bankcurramount { get; set; }

		public decimal Thiscurrtaxamount { get; set; }

		public decimal Bankcurrtaxamount { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// Userid is a string here, whereas GLBatchTrnT keeps UserID as a short, so passing one to
		/// the other needs a conversion.
		/// </summary>
		public string Userid { get; set; }

		public string Linkacc { get; set; }

		public int Costsynclink { get; set; }
	}
}
