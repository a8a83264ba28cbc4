/*
 * Holds integer flags and string GUID references for one record keyed by GUID, Coid and
 * Mastertype, with no behaviour. The flags are plain ints, so nothing here limits them to 0 or 1;
 * all start at 0, while every string starts as null.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class NettCash
	{
		public string GUID { get; set; }
		public string Coid { get; set; }
		public string Mastertype { get; set; }
		public int Netcashidvalid { get; set; }
		public int Netcashbankvalid { get; set; }
		public int Netcashidverified { get; set; }
		public int Netcashbankverified { get; set; }
		public int Netcashcrcheck { get; set; }
		public int Netcashciprocheck { get; set; }
		/// <summary>
		/// Spareflag and Spareguid both run from 02 to 10, nine of each, and like every member here
		/// they only store values.
		/// </summary>
		public int Spareflag02 { get; set; }
		public int Spareflag03 { get; set; }
		public int Spareflag04 { get; set; }
		public int Spareflag05 { get; set; }
		public int Spareflag06 { get; set; }
		public int Spareflag07 { get; set; }
		public int Spareflag08 { get; set; }
		public int Spareflag09 { get; set; }
		public int Spareflag10 { get; set; }
		/// <summary>
		/// The five named GUID strings follow the named flags; each is null until set.
		/// </summary>
		public string Netcashidverguid { get; set; }
		public string Netcashbankvalguid { get; set; }
		public string Netcashbankverguid { get; set; }
		public string Netcashcrcheckguid { get; set; }
		public string Netcashciprochkguid { get; set; }
		public string Spareguid02 { get; set; }
		public string Spareguid03 { get; set; }
		public string Spareguid04 { get; set; }
		public string Spareguid05 { get; set; }
		public string Spareguid06 { get; set; }
		public string Spareguid07 { get; set; }
		public string Spareguid08 { get; set; }
		public string Spareguid09 { get; set; }
		public string Spareguid10 { get; set; }
    }
}
