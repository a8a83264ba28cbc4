/*
 * Defines a code and description that belong to one integer cost code level.
 */
namespace Sage.PartnerAccounting.Data.Projects
{
	public class CostCodeLevelSetup
	{
		public int Level { get; set; }

		public string Code { get; set; }

		public string Description { get; set; }
	}
}
