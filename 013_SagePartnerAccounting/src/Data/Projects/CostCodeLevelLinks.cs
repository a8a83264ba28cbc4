/*
 * Links a cost code to a level code at a given integer level number.
 */
namespace Sage.PartnerAccounting.Data.Projects
{
	public class CostCodeLevelLinks
	{
		public string Costcode { get; set; }

		public int Levelno { get; set; }

		public string Levelcode { get; set; }
	}
}
