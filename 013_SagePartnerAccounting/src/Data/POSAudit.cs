/*
 * Records one audit entry for a Userid; the date is a DateTime but the time is a string, beside
 * reason, invoice, type, amount and status.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class POSAudit
	{
		public int Userid { get; set; }
		public DateTime Auditdate { get; set; }
		public string Audittime { get; set; }
		public string Reason { get; set; }
		public string Invoiceno { get; set; }
		public int Transtype { get; set; }
		public decimal Amount { get; set; }
		public string Status { get; set; }
    }
}
