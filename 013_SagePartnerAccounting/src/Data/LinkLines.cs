/*
 * Carries one numbered line under a Lnkcode, with remarks, an item, a store and a decimal
 * quantity; it has no behaviour.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class LinkLines
	{
		public string Lnkcode { get; set; }
		public int Lineno { get; set; }
		public string Remarks { get; set; }
		public string Rmstore { get; set; }
		public string Itemcode { get; set; }
		public decimal Rmqty { get; set; }
    }
}
