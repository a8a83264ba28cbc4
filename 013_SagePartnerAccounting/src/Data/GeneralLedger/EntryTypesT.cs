/*
 * Defines an entry type: number, description, debit/credit marker, a generate-details flag,
 * default GDC, period-or-date choice, and its linked cashbook, bank account and currency.
 */
namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class EntryTypesT
	{
		public int EntryType { get; set; }

		public string Description { get; set; }

		public string DrCr { get; set; }

		public bool GenerateDetails { get; set; }

		public string DefaultGDC { get; set; }

		public string PeriodOrDate { get; set; }

		public int CBNumber { get; set; }

		public string BankAccount { get; set; }

		public int CurrencyCode { get; set; }
	}
}
