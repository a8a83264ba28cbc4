/*
 * Holds one user's cash-up for a date as quantity and value pairs for cash, Po, cheque, Cc and
 * vouchers, plus Floatamount. All quantities are decimals, not counts, and every field starts at
 * 0.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class POSCashUp
	{
		public int Userid { get; set; }
		public DateTime Cashupdate { get; set; }
		public decimal Cashqty { get; set; }
		public decimal Cashvalue { get; set; }
		public decimal Poqty { get; set; }
		public decimal Povalue { get; set; }
		public decimal Chequeqty { get; set; }
		public decimal Chequevalue { get; set; }
		public decimal Ccqty { get; set; }
		public decimal Ccvalue { get; set; }
		public decimal Vouchqty { get; set; }
		public decimal Vouchvalue { get; set; }
		/// <summary>
		/// A second set repeats the same five kinds with a C prefix and shorter val names; the
		/// class keeps both sets apart and computes no difference between them.
		/// </summary>
		public decimal Ccashqty { get; set; }
		public decimal Ccashval { get; set; }
		public decimal Cpoqty { get; set; }
		public decimal Cpoval { get; set; }
		public decimal Cchequeqty { get; set; }
		public decimal Cchequeval { get; set; }
		public decimal Cccqty { get; set; }
		public decimal Cccval { get; set; }
		public decimal Cvouchqty { get; set; }
		public decimal Cvouchval { get; set; }
		public decimal Floatamount { get; set; }
    }
}
