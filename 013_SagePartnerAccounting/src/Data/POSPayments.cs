/*
 * Carries one POS payment: the invoice, its amount and sale type, the split across tenders, the
 * customer's name, address and phone, and card, cheque and voucher details. It only holds values;
 * no member validates or derives another.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class POSPayments
	{
		public int Userid { get; set; }
		public string Invoiceno { get; set; }
		public decimal Amount { get; set; }
		public int Saletype { get; set; }
		public string Accnumber { get; set; }
		/// <summary>
		/// Each tender is an independent decimal, so for Amount 100 paid as Cash 60 and Creditcard
		/// 40 the caller must set all three; Cashpaidout and Change are stored separately as well.
		/// </summary>
		public decimal Cash { get; set; }
		public decimal Cheque { get; set; }
		public decimal Creditcard { get; set; }
		public decimal Voucher { get; set; }
		public string Name { get; set; }
		public string Postaddress01 { get; set; }
		public string Postaddress02 { get; set; }
		public string Postaddress03 { get; set; }
		public string Postaddress04 { get; set; }
		public string Postaddress05 { get; set; }
		public string Telephone { get; set; }
		public string Message { get; set; }
		public string Cardnumber { get; set; }
		public string Cardtype { get; set; }
		public string Cardname { get; set; }
		/// <summary>
		/// Cardexpdate is a DateTime here and reads as DateTime.MinValue when no card was recorded.
		/// </summary>
		public DateTime Cardexpdate { get; set; }
		public string Chequenumber { get; set; }
		public string Chequedrawer { get; set; }
		public string Chequeacc { get; set; }
		public string Voucherdescription01 { get; set; }
		public string Voucherdescription02 { get; set; }
		public string Voucherdescription03 { get; set; }
		public string Voucherdescription04 { get; set; }
		public string Voucherdescription05 { get; set; }
		public DateTime Edate { get; set; }
		public int Ttype { get; set; }
		public decimal Cashpaidout { get; set; }
		public decimal Change { get; set; }
		public string Customercode { get; set; }
    }
}
