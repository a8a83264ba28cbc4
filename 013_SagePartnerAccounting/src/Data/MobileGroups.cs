/*
 * Pairs a long Id with a Description text; it holds no other state.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class MobileGroups
	{
		public long Id { get; set; }
		public string Description { get; set; }
    }
}
