/*
 * Holds two string arrays, tax box descriptions and tax descriptions, with no fixed length.
 */
namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class TaxBoxDescT
	{
		public string[] TaxBoxDesc { get; set; }

		public string[] TaxDesc { get; set; }
	}
}
