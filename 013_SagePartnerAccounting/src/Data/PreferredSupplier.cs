/*
 * Links an item in a store to a supplier and that supplier's reference; Preferred is a string, and
 * Lastpurchdate defaults to DateTime.MinValue.
 */
using System;
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class PreferredSupplier
	{
		public string Itemcode { get; set; }
		public string Storecode { get; set; }
		public string Suppliercode { get; set; }
		public string Supplierref { get; set; }
		public string Preferred { get; set; }
		public DateTime Lastpurchdate { get; set; }
    }
}
