/*
 * Pairs an integer financial category code with its description.
 */
namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class FinancialCategoriesT
	{
		public int Code { get; set; }

		public string Description { get; set; }
	}
}
