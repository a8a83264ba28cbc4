/*
 * Holds one receipt within a session as plain properties: int status markers, posting fields, the
 * user, amounts due and tendered by method, how much of each was later deposited, and payer, card,
 * cheque and Eft details with deposit references and dates. Completed and Deleted are ints, so any
 * value is accepted. On a new instance every amount is 0, every string null and every date
 * DateTime.MinValue. Nothing here relates one amount to another.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class ReceiptTransactions
	{
		public int Sessionno { get; set; }
		public string Receiptno { get; set; }
		public int Completed { get; set; }
		public int Deleted { get; set; }
		public string Costcode { get; set; }
		public string GDC { get; set; }
		public string Accnumber { get; set; }
		public int Pperiod { get; set; }
		public DateTime Rdate { get; set; }
		public int Userid { get; set; }
		public string Description { get; set; }
		public int Analysiscode { get; set; }
		public decimal Due { get; set; }
		public decimal Discount { get; set; }
		/// <summary>
		/// Tendered amounts sit apart from Due and Change; with Due 150, Cash 200 and Change 50,
		/// all three are stored as given, because no property derives one from the others.
		/// </summary>
		public decimal Cash { get; set; }
		public decimal Cheque { get; set; }
		public decimal Creditcardauto { get; set; }
		public decimal Creditcardmanual { get; set; }
		public decimal Eftamount { get; set; }
		public decimal Change { get; set; }
		/// <summary>
		/// Cash alone has both a deposited and an allocated figure; cheque, the two card kinds and
		/// Eft each have only a deposited one.
		/// </summary>
		public decimal Cashamtdeposited { get; set; }
		public decimal Cashamtallocated { get; set; }
		public decimal Chequeamtdeposited { get; set; }
		public decimal Cardautodeposited { get; set; }
		public decimal Cardmanualdeposited { get; set; }
		public decimal Eftdeposited { get; set; }
		public string Name { get; set; }
		public string Postaddress01 { get; set; }
		public string Postaddress02 { get; set; }
		public string Postaddress03 { get; set; }
		public string Postaddress04 { get; set; }
		public string Postaddress05 { get; set; }
		public string Telephone { get; set; }
		public string Mobile { get; set; }
		public string Message01 { get; set; }
		public string Message02 { get; set; }
		public string Message03 { get; set; }
		public string Cardnumber { get; set; }
		public string Cardtype { get; set; }
		public string Cardname { get; set; }
		/// <summary>
		/// Cardexpdate is a string here, whereas POSPayments stores it as a DateTime.
		/// </summary>
		public string Cardexpdate { get; set; }
		public string Cardauthcode { get; set; }
		public DateTime Chequedate { get; set; }
		public string Chequenumber { get; set; }
		public string Chequedrawer { get; set; }
		public string Chequeacc { get; set; }
		public string Chequebankname { get; set; }
		public string Chequebankcode { get; set; }
		public string Chequeauthcode { get; set; }
		public DateTime Eftdate { get; set; }
		public string Eftacc { get; set; }
		public string Eftbankname { get; set; }
		public string Eftbankcode { get; set; }
		public string Eftreference { get; set; }
		/// <summary>
		/// Each of the five methods has a deposit reference and a deposit date; the card manual
		/// date is spelled Cardmanualdepositdat, and any code that matches names must use that
		/// spelling.
		/// </summary>
		public string Cashdepositref { get; set; }
		public string Chequedepositref { get; set; }
		public string Cardautodepositref { get; set; }
		public string Cardmanualdepositref { get; set; }
		public string Eftdepositref { get; set; }
		public DateTime Cashdepositdate { get; set; }
		public DateTime Chequedepositdate { get; set; }
		public DateTime Cardautodepositdate { get; set; }
		public DateTime Cardmanualdepositdat { get; set; }
		public DateTime Eftdepositdate { get; set; }
		/// <summary>
		/// The same three export fields appear on OpenItem.
		/// </summary>
		public string Exported { get; set; }
		public string Exportref { get; set; }
		public int Exportnum { get; set; }
    }
}
