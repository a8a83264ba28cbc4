/*
 * Describes a cashbook by number and description, with its entry type, account code and integer
 * currency code.
 */
namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class CashbookT
    {
		public int CBNumber { get; set; }

		public string Description { get; set; }

		public int EntryType { get; set; }

		public string Account { get; set; }

		public int CurrencyCode { get; set; }
	}
}
