/*
 * Holds one paid-out entry for a user: an int Poinout, a reference, an account number, an amount,
 * a description and GDC. Auditdate and Audittime are both DateTime values.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class POSPaidOuts
	{
		public int Userid { get; set; }
		public int Poinout { get; set; }
		public string Reference { get; set; }
		public string Posaccountnumber { get; set; }
		public decimal Amount { get; set; }
		public DateTime Auditdate { get; set; }
		public DateTime Audittime { get; set; }
		public string Description { get; set; }
		public string GDC { get; set; }
    }
}
