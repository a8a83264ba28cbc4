/*
 * Row shape for account groups, with property names matching the accountGroup schema fields, so
 * ObjectReader can read the rows by name.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
  internal class AccountGroup
  {
     public string id {get; set; }
			public System.DateTime created {get; set; }
			public System.DateTime lastModified {get; set; }
			public string schema {get; set; }
			public string extensionProperties {get; set; }
			public string chartOfAccountsId {get; set; }
			public string name {get; set; }
			public string items {get; set; }
			public string parentAccountGroupId {get; set; }
	}
}
