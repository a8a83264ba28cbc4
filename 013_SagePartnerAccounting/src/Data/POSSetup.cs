/*
 * Holds one POS configuration record: the account codes for cash sales, control, payouts and
 * receipts, session and reference counters, printing choices, customer message lines, and many
 * display switches with their minimum values. Every switch is an int rather than a bool, so values
 * other than 0 and 1 are not rejected here, and all start at 0 on a new instance. The class has no
 * logic, so whatever reads it decides how Nextref, Currentsession and Lastperiod advance.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class POSSetup
	{
		public string ID { get; set; }
		public string Cashsaleacc { get; set; }
		public string Cashctrlacc { get; set; }
		public string Payoutacc { get; set; }
		public string Receiptctrlacc { get; set; }
		public int Currentsession { get; set; }
		public int Expenseentry { get; set; }
		public int Entrytype { get; set; }
		public string Nextref { get; set; }
		public decimal Creditlimit { get; set; }
		public int Alwaysprint { get; set; }
		public string Documentfile { get; set; }
		public int Depositnocopies { get; set; }
		/// <summary>
		/// Usecustmsg01 and Usecustmsg02 pair by number with the two three-line message blocks
		/// below, Custmsg01line01 to 03 and Custmsg02line01 to 03.
		/// </summary>
		public int Usecustmsg01 { get; set; }
		public int Usecustmsg02 { get; set; }
		public string Custmsg01line01 { get; set; }
		public string Custmsg01line02 { get; set; }
		public string Custmsg01line03 { get; set; }
		public string Custmsg02line01 { get; set; }
		public string Custmsg02line02 { get; set; }
		public string Custmsg02line03 { get; set; }
		public string Spare { get; set; }
		public int Usepaidouts { get; set; }
		/// <summary>
		/// Showtypeinfo01 to 04 and Minvalue01 to 04 share the same numbering, four of each.
		/// </summary>
		public int Showtypeinfo01 { get; set; }
		public int Showtypeinfo02 { get; set; }
		public int Showtypeinfo03 { get; set; }
		public int Showtypeinfo04 { get; set; }
		public decimal Minvalue01 { get; set; }
		public decimal Minvalue02 { get; set; }
		public decimal Minvalue03 { get; set; }
		public decimal Minvalue04 { get; set; }
		/// <summary>
		/// Cheque descriptions and their Showchdesc switches both run 01 to 04, followed by a
		/// single Chminvalue.
		/// </summary>
		public string Chequedesc01 { get; set; }
		public string Chequedesc02 { get; set; }
		public string Chequedesc03 { get; set; }
		public string Chequedesc04 { get; set; }
		public int Showchdesc01 { get; set; }
		public int Showchdesc02 { get; set; }
		public int Showchdesc03 { get; set; }
		public int Showchdesc04 { get; set; }
		public decimal Chminvalue { get; set; }
		/// <summary>
		/// Five Showccdesc switches and one Ccminvalue; this class declares no description strings
		/// for them.
		/// </summary>
		public int Showccdesc01 { get; set; }
		public int Showccdesc02 { get; set; }
		public int Showccdesc03 { get; set; }
		public int Showccdesc04 { get; set; }
		public int Showccdesc05 { get; set; }
		public decimal Ccminvalue { get; set; }
		/// <summary>
		/// Voucher descriptions and their Showvdesc switches both run 01 to 05; the eight
		/// Showcoddesc switches after them have no strings here.
		/// </summary>
		public string Voucherdesc01 { get; set; }
		public string Voucherdesc02 { get; set; }
		public string Voucherdesc03 { get; set; }
		public string Voucherdesc04 { get; set; }
		public string Voucherdesc05 { get; set; }
		public int Showvdesc01 { get; set; }
		public int Showvdesc02 { get; set; }
		public int Showvdesc03 { get; set; }
		public int Showvdesc04 { get; set; }
		public int Showvdesc05 { get; set; }
		public int Showcoddesc01 { get; set; }
		public int Showcoddesc02 { get; set; }
		public int Showcoddesc03 { get; set; }
		public int Showcoddesc04 { get; set; }
		public int Showcoddesc05 { get; set; }
		public int Showcoddesc06 { get; set; }
		public int Showcoddesc07 { get; set; }
		public int Showcoddesc08 { get; set; }
		public int Showbankname { get; set; }
		public int Showbankcode { get; set; }
		public decimal Paidoutvalue { get; set; }
		public int Lastperiod { get; set; }
		/// <summary>
		/// Lastdate reads as DateTime.MinValue until it is set.
		/// </summary>
		public DateTime Lastdate { get; set; }
    }
}
