/*
 * Plain row of account-status fields: identity, timestamps, extension data, code and description,
 * named in the same lower-case style as the other query rows.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
  internal class AccountStatus
  {
     public string id {get; set; }
			public System.DateTime created {get; set; }
			public System.DateTime lastModified {get; set; }
			public string schema {get; set; }
			public string extensionProperties {get; set; }
			public string code {get; set; }
			public string description {get; set; }
	}
}
