/*
 * Row shape for general-ledger accounts. AccountQuery fills one per ledger account summary, and
 * ObjectReader exposes the list using columns that match these property names.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
  internal class Account
  {
     public string id {get; set; }
			public System.DateTime created {get; set; }
			public System.DateTime lastModified {get; set; }
			public string schema {get; set; }
			public string extensionProperties {get; set; }
			public string code {get; set; }
			public string description {get; set; }
			public string currency {get; set; }
			public decimal balance {get; set; }
			public string parentAccountId {get; set; }
	}
}
