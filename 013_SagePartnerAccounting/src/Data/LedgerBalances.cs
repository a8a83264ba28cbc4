/*
 * Holds one account's ledger figures as a flat set of auto-properties with no behaviour of its
 * own: the string Accnumber, five Openingbal decimals, and Balance and Budget decimals named by a
 * two-digit slot from 01 to 13 and a year from 01 to 05. Nothing here loads, computes or checks a
 * value, so the code that fills an instance decides what each figure means. On a new instance
 * every decimal is 0 and Accnumber is null, so a figure that was never set cannot be told apart
 * from a real zero.
 */
using System.Data.SqlClient;


namespace Sage.PartnerAccounting.Data
{
	public class LedgerBalances
	{
		/// <summary>
		/// The only non-decimal member and the only one naming the account; it starts as null, so
		/// code that keys instances by account must set it first.
		/// </summary>
		public string Accnumber { get; set; }
		/// <summary>
		/// Five opening figures, 01 to 05, the same range as the year suffixes below; they are
		/// separate decimals, and none is derived from or added into any Balance property.
		/// </summary>
		public decimal Openingbal01 { get; set; }
		public decimal Openingbal02 { get; set; }
		public decimal Openingbal03 { get; set; }
		public decimal Openingbal04 { get; set; }
		public decimal Openingbal05 { get; set; }
		/// <summary>
		/// The Balance properties form a grid of 13 slots by 5 years, 65 decimals in all, each
		/// named BalanceSSyearYY; slot 6 of year 2, for example, is Balance06year02. Declaration
		/// order does not follow the grid, yet each of the 65 names appears exactly once, so find a
		/// figure by its name and never by its position in the list. Totalling year 01 means adding
		/// Balance01year01 through Balance13year01; with none set the total is 0.
		/// </summary>
		public decimal Balance01year01 { get; set; }
		public decimal Balance02year01 { get; set; }
		public decimal Balance03year01 { get; set; }
		/// <summary>
		/// Belongs to year 04, not year 01; the year 04 block below goes from Balance05year04
		/// straight to Balance07year04.
		/// </summary>
		public decimal Balance06year04 { get; set; }
		public decimal Balance04year01 { get; set; }
		public decimal Balance05year01 { get; set; }
		public decimal Balance06year01 { get; set; }
		public decimal Balance07year01 { get; set; }
		public decimal Balance08year01 { get; set; }
		public decimal Balance09year01 { get; set; }
		public decimal Balance10year01 { get; set; }
		public decimal Balance11year01 { get; set; }
		public decimal Balance12year01 { get; set; }
		public decimal Balance13year01 { get; set; }
		/// <summary>
		/// Year 02 block; its slot 06 figure, Balance06year02, is declared last in the class.
		/// </summary>
		public decimal Balance01year02 { get; set; }
		public decimal Balance02year02 { get; set; }
		public decimal Balance03year02 { get; set; }
		public decimal Balance04year02 { get; set; }
		public decimal Balance05year02 { get; set; }
		public decimal Balance07year02 { get; set; }
		public decimal Balance08year02 { get; set; }
		public decimal Balance09year02 { get; set; }
		public decimal Balance10year02 { get; set; }
		public decimal Balance11year02 { get; set; }
		public decimal Balance12year02 { get; set; }
		public decimal Balance13year02 { get; set; }
		public decimal Balance01year03 { get; set; }
		public decimal Balance02year03 { get; set; }
		public decimal Balance03year03 { get; set; }
		public decimal Balance04year03 { get; set; }
		public decimal Balance05year03 { get; set; }
		public decimal Balance06year03 { get; set; }
		public decimal Balance07year03 { get; set; }
		public decimal Balance08year03 { get; set; }
		public decimal Balance09year03 { get; set; }
		public decimal Balance10year03 { get; set; }
		public decimal Balance11year03 { get; set; }
		public decimal Balance12year03 { get; set; }
		public decimal Balance13year03 { get; set; }
		/// <summary>
		/// Year 04 block; its slot 06 figure is declared earlier, among the year 01 figures.
		/// </summary>
		public decimal Balance01year04 { get; set; }
		public decimal Balance02year04 { get; set; }
		public decimal Balance03year04 { get; set; }
		public decimal Balance04year04 { get; set; }
		public decimal Balance05year04 { get; set; }
		public decimal Balance07year04 { get; set; }
		public decimal Balance08year04 { get; set; }
		public decimal Balance09year04 { get; set; }
		public decimal Balance10year04 { get; set; }
		public decimal Balance11year04 { get; set; }
		public decimal Balance12year04 { get; set; }
		public decimal Balance13year04 { get; set; }
		public decimal Balance01year05 { get; set; }
		public decimal Balance02year05 { get; set; }
		public decimal Balance03year05 { get; set; }
		public decimal Balance04year05 { get; set; }
		public decimal Balance05year05 { get; set; }
		public decimal Balance06year05 { get; set; }
		public decimal Balance07year05 { get; set; }
		public decimal Balance08year05 { get; set; }
		public decimal Balance09year05 { get; set; }
		public decimal Balance10year05 { get; set; }
		public decimal Balance11year05 { get; set; }
		public decimal Balance12year05 { get; set; }
		public decimal Balance13year05 { get; set; }
		/// <summary>
		/// Budget properties repeat the Balance grid, 13 slots by 5 years, 65 decimals that default
		/// to 0. No code here ties a budget to its balance, so a comparison such as Budget03year01
		/// against Balance03year01 is left to the caller.
		/// </summary>
		public decimal Budget01year01 { get; set; }
		public decimal Budget02year01 { get; set; }
		public decimal Budget03year01 { get; set; }
		public decimal Budget04year01 { get; set; }
		public decimal Budget05year01 { get; set; }
		public decimal Budget06year01 { get; set; }
		public decimal Budget07year01 { get; set; }
		public decimal Budget08year01 { get; set; }
		public decimal Budget09year01 { get; set; }
		public decimal Budget10year01 { get; set; }
		public decimal Budget11year01 { get; set; }
		public decimal Budget12year01 { get; set; }
		public decimal Budget13year01 { get; set; }
		public decimal Budget01year02 { get; set; }
		public decimal Budget02year02 { get; set; }
		public decimal Budget03year02 { get; set; }
		public decimal Budget04year02 { get; set; }
		public decimal Budget05year02 { get; set; }
		public decimal Budget06year02 { get; set; }
		public decimal Budget07year02 { get; set; }
		public decimal Budget08year02 { get; set; }
		public decimal Budget09year02 { get; set; }
		public decimal Budget10year02 { get; set; }
		public decimal Budget11year02 { get; set; }
		public decimal Budget12year02 { get; set; }
		public decimal Budget13year02 { get; set; }
		public decimal Budget01year03 { get; set; }
		public decimal Budget02year03 { get; set; }
		public decimal Budget03year03 { get; set; }
		public decimal Budget04year03 { get; set; }
		public decimal Budget05year03 { get; set; }
		public decimal Budget06year03 { get; set; }
		public decimal Budget07year03 { get; set; }
		public decimal Budget08year03 { get; set; }
		public decimal Budget09year03 { get; set; }
		public decimal Budget10year03 { get; set; }
		public decimal Budget11year03 { get; set; }
		public decimal Budget12year03 { get; set; }
		public decimal Budget13year03 { get; set; }
		public decimal Budget01year04 { get; set; }
		public decimal Budget02year04 { get; set; }
		public decimal Budget03year04 { get; set; }
		public decimal Budget04year04 { get; set; }
		/// <summary>
		/// Year 05's slot 13 budget, declared inside the year 04 block; the year 05 block below
		/// stops at Budget12year05.
		/// </summary>
		public decimal Budget13year05 { get; set; }
		public decimal Budget05year04 { get; set; }
		public decimal Budget06year04 { get; set; }
		public decimal Budget07year04 { get; set; }
		public decimal Budget08year04 { get; set; }
		public decimal Budget09year04 { get; set; }
		public decimal Budget10year04 { get; set; }
		public decimal Budget11year04 { get; set; }
		public decimal Budget12year04 { get; set; }
		public decimal Budget13year04 { get; set; }
		public decimal Budget01year05 { get; set; }
		public decimal Budget02year05 { get; set; }
		public decimal Budget03year05 { get; set; }
		public decimal Budget04year05 { get; set; }
		public decimal Budget05year05 { get; set; }
		public decimal Budget06year05 { get; set; }
		public decimal Budget07year05 { get; set; }
		public decimal Budget08year05 { get; set; }
		public decimal Budget09year05 { get; set; }
		public decimal Budget10year05 { get; set; }
		public decimal Budget11year05 { get; set; }
		public decimal Budget12year05 { get; set; }
		/// <summary>
		/// Slot 06 of year 02; the year 02 block above skips from Balance05year02 to
		/// Balance07year02.
		/// </summary>
		public decimal Balance06year02 { get; set; }
    }
}
