/*
 * Records, for one Userid, whether a named and indexed menu entry is allowed; Menuallowed defaults
 * to false.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class MenuAccess
	{
		public int Userid { get; set; }
		public string Menuname { get; set; }
		public int Menuindex { get; set; }
		public bool Menuallowed { get; set; }
    }
}
