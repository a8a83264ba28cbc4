/*
 * Summarises a user as an integer Id, a description and an integer login status.
 */
namespace Sage.PartnerAccounting.Data.Security
{
	public class UserSummaryT
	{
		public int Id { get; set; }

		public string Description { get; set; }

		public int LoginStatus { get; set; }
	}
}
