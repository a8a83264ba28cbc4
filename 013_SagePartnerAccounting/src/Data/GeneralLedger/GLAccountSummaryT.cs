/*
 * Summarises a general ledger account: code, description and type, its financial category as both
 * a number and text, an external reference, and sub-account, postable and blocked flags.
 */
namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class GLAccountSummaryT
	{
		public string Code { get; set; }

		public string Description { get; set; }

		public string Type { get; set; }

		public int FinancialCategoryCode { get; set; }

		public string FinancialCategory { get; set; }

		public string ExternalReference { get; set; }

		public bool IsSubAccount { get; set; }

		public bool Postable { get; set; }

		public bool Blocked { get; set; }
	}
}
