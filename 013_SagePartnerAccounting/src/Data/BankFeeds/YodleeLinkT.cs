/*
 * Holds one bank-feed link: cashbook number, link date, user id, GUID text, a double activity
 * value, an int status, a linked flag and error message text.
 */
using System;

namespace Sage.PartnerAccounting.Data.BankFeeds
{
	public class YodleeLinkT
	{
		public int CBNumber { get; set; }

		public DateTime LinkDate { get; set; }

		public int UserId { get; set; }

		public string Guid { get; set; }

		public double Activity { get; set; }

		public int Status { get; set; }

		public bool Linked { get; set; }

		public string ErrorMessage { get; set; }
	}
}
