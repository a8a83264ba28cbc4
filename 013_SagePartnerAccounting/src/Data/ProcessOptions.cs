/*
 * Records, for one Userid, whether a numbered process option is allowed.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class ProcessOptions
	{
		public int Userid { get; set; }
		public int Processoption { get; set; }
		public bool Optionallowed { get; set; }
    }
}
