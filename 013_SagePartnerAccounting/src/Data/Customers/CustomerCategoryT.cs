/*
 * Pairs an integer category code with its description text.
 */
namespace Sage.PartnerAccounting.Data.Customers
{
	public class CustomerCategoryT
	{
		public int Code { get; set; }

		public string Description { get; set; }
	}
}
