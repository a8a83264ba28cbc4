/*
 * Holds budgets for one account number and cost code as three thirteen-slot series, this, next and
 * last, each slot a separate decimal property. LedgerMasterT keeps its budgets as doubles, so
 * copying between the two types needs an explicit cast in either direction.
 */
namespace Sage.PartnerAccounting.Data.Projects
{
	public class CostCodeBudgets
	{
		public string Accnumber { get; set; }

		/// <summary>
		/// Period 1 maps to Budgetthis01 and period 13 to Budgetthis13; the lower-case "this"
		/// differs from LedgerMasterT's BudgetThis, which matters to any mapping that matches names
		/// exactly.
		/// </summary>
		public decimal Budgetthis01 { get; set; }

		public decimal Budgetthis02 { get; set; }

		public decimal Budgetthis03 { get; set; }

		public decimal Budgetthis04 { get; set; }

		public decimal Budgetthis05 { get; set; }

		public decimal Budgetthis06 { get; set; }

		public decimal Budgetthis07 { get; set; }

		public decimal Budgetthis08 { get; set; }

		public decimal Budgetthis09 { get; set; }

		public decimal Budgetthis10 { get; set; }

		public decimal Budgetthis11 { get; set; }

		public decimal Budgetthis12 { get; set; }

		public decimal Budgetthis13 { get; set; }

		/// <summary>
		/// Next-year budgets use the same 01 to 13 suffixes.
		/// </summary>
		public decimal Budgetnext01 { get; set; }

		public decimal Budgetnext02 { get; set; }

		public decimal Budgetnext03 { get; set; }

		public decimal Budgetnext04 { get; set; }

		public decimal Budgetnext05 { get; set; }

		public decimal Budgetnext06 { get; set; }

		public decimal Budgetnext07 { get; set; }

		public decimal Budgetnext08 { get; set; }

		public decimal Budgetnext09 { get; set; }

		public decimal Budgetnext10 { get; set; }

		public decimal Budgetnext11 { get; set; }

		public decimal Budgetnext12 { get; set; }

		public decimal Budgetnext13 { get; set; }

		/// <summary>
		/// Last-year budgets use the same 01 to 13 suffixes.
		/// </summary>
		public decimal Budgetlast01 { get; set; }

		public decimal Budgetlast02 { get; set; }

		public decimal Budgetlast03 { get; set; }

		public decimal Budgetlast04 { get; set; }

		public decimal Budgetlast05 { get; set; }

		public decimal Budgetlast06 { get; set; }

		public decimal Budgetlast07 { get; set; }

		public decimal Budgetlast08 { get; set; }

		public decimal Budgetlast09 { get; set; }

		public decimal Budgetlast10 { get; set; }

		public decimal Budgetlast11 { get; set; }

		public decimal Budgetlast12 { get; set; }

		public decimal Budgetlast13 { get; set; }

		public string Costcode { get; set; }
	}
}
