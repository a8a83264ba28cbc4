/*
 * Describes a tax type by integer code and description, with a double percentage and start and end
 * dates.
 */
using System;

namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class TaxTypeT
	{
		public int Code { get; set; }

		public string Description { get; set; }

		public double Percentage { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }
	}
}
