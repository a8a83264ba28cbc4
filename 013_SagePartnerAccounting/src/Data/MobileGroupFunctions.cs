/*
 * Ties one Functioncode to a group through Groupid, under its own long Id.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class MobileGroupFunctions
	{
		public long Id { get; set; }
		public int Groupid { get; set; }
		public string Functioncode { get; set; }
    }
}
