/*
 * Names a cost code level: an integer level and its description.
 */
namespace Sage.PartnerAccounting.Data.Projects
{
	public class CostCodeLevelNames
	{
		public int Level { get; set; }

		public string Description { get; set; }
	}
}
