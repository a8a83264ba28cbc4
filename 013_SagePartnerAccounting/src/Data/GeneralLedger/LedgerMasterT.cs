/*
 * Holds a general ledger account master record: category, code, description, report category, link
 * code and sub-account count, then five thirteen-slot series of doubles for balances and budgets,
 * followed by blocking and tax settings. The series are separate numbered properties rather than
 * arrays, so code that walks periods must name each property, turning a period number into a
 * two-digit suffix.
 */
namespace Sage.PartnerAccounting.Data.GeneralLedger
{
	public class LedgerMasterT
	{
		/// <summary>
		/// FinancialCategory is only the int code here; GLAccountSummaryT carries the category text
		/// as well.
		/// </summary>
		public int FinancialCategory { get; set; }

		public string Code { get; set; }

		public string Description { get; set; }

		public int ReportWriterCategory { get; set; }

		public string LinkCode { get; set; }

		public int NumberSubAccs { get; set; }

		/// <summary>
		/// Current-year balances in slots 01 to 13; period 7, for example, maps to BalanceThis07,
		/// and 13 is the highest slot.
		/// </summary>
		public double BalanceThis01 { get; set; }

		public double BalanceThis02 { get; set; }

		public double BalanceThis03 { get; set; }

		public double BalanceThis04 { get; set; }

		public double BalanceThis05 { get; set; }

		public double BalanceThis06 { get; set; }

		public double BalanceThis07 { get; set; }

		public double BalanceThis08 { get; set; }

		public double BalanceThis09 { get; set; }

		public double BalanceThis10 { get; set; }

		public double BalanceThis11 { get; set; }

		public double BalanceThis12 { get; set; }

		public double BalanceThis13 { get; set; }

		/// <summary>
		/// Prior-year balances use the same suffixes, so BalanceLast07 shares its slot number with
		/// BalanceThis07.
		/// </summary>
		public double BalanceLast01 { get; set; }

		public double BalanceLast02 { get; set; }

		public double BalanceLast03 { get; set; }

		public double BalanceLast04 { get; set; }

		public double BalanceLast05 { get; set; }

		public double BalanceLast06 { get; set; }

		public double BalanceLast07 { get; set; }

		public double BalanceLast08 { get; set; }

		public double BalanceLast09 { get; set; }

		public double BalanceLast10 { get; set; }

		public double BalanceLast11 { get; set; }

		public double BalanceLast12 { get; set; }

		public double BalanceLast13 { get; set; }

		/// <summary>
		/// Budgets come in three sets, this, next and last, each with the same thirteen two-digit
		/// suffixes as the balances.
		/// </summary>
		public double BudgetThis01 { get; set; }

		public double BudgetThis02 { get; set; }

		public double BudgetThis03 { get; set; }

		public double BudgetThis04 { get; set; }

		public double BudgetThis05 { get; set; }

		public double BudgetThis06 { get; set; }

		public double BudgetThis07 { get; set; }

		public double BudgetThis08 { get; set; }

		public double BudgetThis09 { get; set; }

		public double BudgetThis10 { get; set; }

		public double BudgetThis11 { get; set; }

		public double BudgetThis12 { get; set; }

		public double BudgetThis13 { get; set; }

		public double BudgetNext01 { get; set; }

		public double BudgetNext02 { get; set; }

		public double BudgetNext03 { get; set; }

		public double BudgetNext04 { get; set; }

		public double BudgetNext05 { get; set; }

		public double BudgetNext06 { get; set; }

		public double BudgetNext07 { get; set; }

		public double BudgetNext08 { get; set; }

		public double BudgetNext09 { get; set; }

		public double BudgetNext10 { get; set; }

		public double BudgetNext11 { get; set; }

		public double BudgetNext12 { get; set; }

		public double BudgetNext13 { get; set; }

		public double BudgetLast01 { get; set; }

		public double BudgetLast02 { get; set; }

		public double BudgetLast03 { get; set; }

		public double BudgetLast04 { get; set; }

		public double BudgetLast05 { get; set; }

		public double BudgetLast06 { get; set; }

		public double BudgetLast07 { get; set; }

		public double BudgetLast08 { get; set; }

		public double BudgetLast09 { get; set; }

		public double BudgetLast10 { get; set; }

		public double BudgetLast11 { get; set; }

		public double BudgetLast12 { get; set; }

		public double BudgetLast13 { get; set; }

		/// <summary>
		/// Blocked is a bool, while TaxType and DefaultTax are plain ints with no range enforced
		/// here.
		/// </summary>
		public bool Blocked { get; set; }

		public int TaxType { get; set; }

		public int DefaultTax { get; set; }

		public string GaapFinCat { get; set; }
	}
}
