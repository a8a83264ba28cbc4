/*
 * Describes a cost code by code and description, with a blocked flag.
 */
namespace Sage.PartnerAccounting.Data.Projects
{
	public class CostCodesT
    {
		public string Code { get; set; }

		public string Description { get; set; }

		public bool Blocked { get; set; }
	}
}
