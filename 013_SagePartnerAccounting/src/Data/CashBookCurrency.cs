/*
 * Holds one account's balances in two parallel sets of thirteen decimal slots, Balance01 to
 * Balance13 and Lastbalance01 to Lastbalance13. Slots pair by suffix, so Balance05 lines up with
 * Lastbalance05. Every slot starts at zero on a new instance, and Accnumber starts null.
 */
namespace Sage.PartnerAccounting.Data
{
    public class CashBookCurrency
    {
         public string Accnumber { get; set; }
         /// <summary>
         /// All thirteen slots are decimal, so sums of these values add up without binary rounding,
         /// and the suffix is zero-padded to two digits.
         /// </summary>
         public decimal Balance01 { get; set; }
         public decimal Balance02 { get; set; }
         public decimal Balance03 { get; set; }
         public decimal Balance04 { get; set; }
         public decimal Balance05 { get; set; }
         public decimal Balance06 { get; set; }
         public decimal Balance07 { get; set; }
         public decimal Balance08 { get; set; }
         public decimal Balance09 { get; set; }
         public decimal Balance10 { get; set; }
         public decimal Balance11 { get; set; }
         public decimal Balance12 { get; set; }
         public decimal Balance13 { get; set; }
         /// <summary>
         /// The Lastbalance set mirrors the Balance set one for one, slot 13 included.
         /// </summary>
         public decimal Lastbalance01 { get; set; }
         public decimal Lastbalance02 { get; set; }
         public decimal Lastbalance03 { get; set; }
         public decimal Lastbalance04 { get; set; }
         public decimal Lastbalance05 { get; set; }
         public decimal Lastbalance06 { get; set; }
         public decimal Lastbalance07 { get; set; }
         public decimal Lastbalance08 { get; set; }
         public decimal Lastbalance09 { get; set; }
         public decimal Lastbalance10 { get; set; }
         public decimal Lastbalance11 { get; set; }
         public decimal Lastbalance12 { get; set; }
         public decimal Lastbalance13 { get; set; }
    }
}
