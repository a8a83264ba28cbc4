/*
 * Collects tax settings: tax and provision accounts, a default exclusive flag and method, per-rate
 * percentages with start and end dates, withholding values, EC defaults, and tax box option,
 * formula and type arrays. No array length is fixed or checked here, so a caller that reads
 * TaxPercent, TaxStartDate and TaxEndDate at one index must keep those arrays the same length.
 */
using System;

namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class TaxParametersT
	{
		public string Id { get; set; }

		public string TaxAccount { get; set; }

		public string TaxProvisionAccount { get; set; }

		public bool DefaultExclusive { get; set; }

		public int BFTaxType { get; set; }

		public double[] TaxPercent { get; set; }

		public double[] OtherTaxPercent { get; set; }

		public DateTime[] TaxStartDate { get; set; }

		public DateTime[] TaxEndDate { get; set; }

		public string[] Withholding { get; set; }

		public string TaxUse { get; set; }

		public string DTaxUse { get; set; }

		public string OurCountry { get; set; }

		public bool SpecialTaxMethod { get; set; }

		public string TaxFieldName { get; set; }

		public string DefaultECSalesTaxType { get; set; }

		public string DefaultECPurchTaxType { get; set; }

		public int DefaultECTaxType { get; set; }

		public string[] TaxBoxOption { get; set; }

		public string[] TaxBoxFormula { get; set; }

		public int[] TaxBoxType { get; set; }

		public string[] DTaxDesc { get; set; }

		/// <summary>
		/// DTaxType1 to DTaxType4 are four separate int arrays, held alongside DTaxDesc and the
		/// short array DTaxCalc.
		/// </summary>
		public int[] DTaxType1 { get; set; }

		public int[] DTaxType2 { get; set; }

		public int[] DTaxType3 { get; set; }

		public int[] DTaxType4 { get; set; }

		public short[] DTaxCalc { get; set; }

		public short DefaultTaxMethod { get; set; }
	}
}
