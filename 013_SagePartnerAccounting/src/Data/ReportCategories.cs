/*
 * Pairs an int Rccode with its Rcdesc text, with no behaviour.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class ReportCategories
	{
		public int Rccode { get; set; }
		public string Rcdesc { get; set; }
    }
}
