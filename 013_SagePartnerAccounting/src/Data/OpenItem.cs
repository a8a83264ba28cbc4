/*
 * Holds one open-item entry as plain properties: identifiers and a match reference, batch, period
 * and date, reference and description text, four decimal amounts and export markers.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class OpenItem
	{
		public string DC { get; set; }
		public string Original { get; set; }
		public string Cscode { get; set; }
		public string Matchref { get; set; }
		public int Lineflag { get; set; }
		public int Batchid { get; set; }
		public int Pperiod { get; set; }
		public DateTime Ddate { get; set; }
		public int Entrytype { get; set; }
		public string Ref { get; set; }
		/// <summary>
		/// Amount and Taxamt are stored apart from Curramt and Currtaxamt; nothing here converts
		/// one pair into the other or checks that they agree.
		/// </summary>
		public decimal Amount { get; set; }
		public decimal Taxamt { get; set; }
		public decimal Curramt { get; set; }
		public decimal Currtaxamt { get; set; }
		public int Taxtype { get; set; }
		public string Discount { get; set; }
		public string Taxmethodused { get; set; }
		public string Description { get; set; }
		public string Userdef { get; set; }
		public string Spare { get; set; }
		public string Exported { get; set; }
		public string Exportref { get; set; }
		public int Exportnum { get; set; }
    }
}
