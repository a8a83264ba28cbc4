/*
 * Identifies a financial period by year and period number, with a description and start and end
 * dates.
 */
using System;

namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class FinancialPeriodsT
	{
		public int Year { get; set; }

		public int Period { get; set; }

		public string Description { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }
	}
}
