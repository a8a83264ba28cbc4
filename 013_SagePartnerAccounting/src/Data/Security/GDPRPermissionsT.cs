/*
 * Records one boolean permission value, keyed by a DC marker, a code and a permission code, with
 * an integer Id and a timestamp.
 */
using System;

namespace Sage.PartnerAccounting.Data.Security
{
	public class GDPRPermissionsT
	{
		public int Id { get; set; }

		public string DC { get; set; }

		public string Code { get; set; }
		public string PermissionCode { get; set; }
		public bool Value { get; set; }

		public DateTime TimeStamp { get; set; }
	}
}
