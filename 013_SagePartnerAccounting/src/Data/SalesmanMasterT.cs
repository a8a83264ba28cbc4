/*
 * Holds one salesman master record as a plain mutable property bag: a Code and Description, two
 * integer fields, four series of decimal balances with thirteen numbered slots each, five numbered
 * target amount and percentage pairs, and a few strings. It has no constructor, methods or checks,
 * so whatever reads or writes the record sets each property by name, and any rule about the values
 * lives outside this class.
 */
namespace Sage.PartnerAccounting.Data
{
  public class SalesmanMasterT
  {
    public string Code { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Commethod and Blocked are plain ints. Nothing here limits them to a set of values, and both
    /// read 0 on a new instance.
    /// </summary>
    public int Commethod { get; set; }
    public string Spare { get; set; }
    /// <summary>
    /// Balance01 to Balance13 are the first of four parallel series: Balance, Lastbalance,
    /// Gpbalance and Gplastbalance. Each series has slots 01 to 13 in the same order. There is no
    /// array or indexer, so code working on slot n must pick the matching property itself; for
    /// example, slot 4 of the second series is Lastbalance04.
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
    public decimal Gpbalance01 { get; set; }
    public decimal Gpbalance02 { get; set; }
    public decimal Gpbalance03 { get; set; }
    public decimal Gpbalance04 { get; set; }
    public decimal Gpbalance05 { get; set; }
    public decimal Gpbalance06 { get; set; }
    public decimal Gpbalance07 { get; set; }
    public decimal Gpbalance08 { get; set; }
    public decimal Gpbalance09 { get; set; }
    public decimal Gpbalance10 { get; set; }
    public decimal Gpbalance11 { get; set; }
    public decimal Gpbalance12 { get; set; }
    public decimal Gpbalance13 { get; set; }
    public decimal Gplastbalance01 { get; set; }
    public decimal Gplastbalance02 { get; set; }
    public decimal Gplastbalance03 { get; set; }
    public decimal Gplastbalance04 { get; set; }
    public decimal Gplastbalance05 { get; set; }
    public decimal Gplastbalance06 { get; set; }
    public decimal Gplastbalance07 { get; set; }
    public decimal Gplastbalance08 { get; set; }
    public decimal Gplastbalance09 { get; set; }
    public decimal Gplastbalance10 { get; set; }
    public decimal Gplastbalance11 { get; set; }
    public decimal Gplastbalance12 { get; set; }
    public decimal Gplastbalance13 { get; set; }
    /// <summary>
    /// Targetamount01 to 05 pair with Targetpercentage01 to 05 by suffix. The class neither links
    /// nor checks one against the other.
    /// </summary>
    public decimal Targetamount01 { get; set; }
    public decimal Targetamount02 { get; set; }
    public decimal Targetamount03 { get; set; }
    public decimal Targetamount04 { get; set; }
    public decimal Targetamount05 { get; set; }
    public decimal Targetpercentage01 { get; set; }
    public decimal Targetpercentage02 { get; set; }
    public decimal Targetpercentage03 { get; set; }
    public decimal Targetpercentage04 { get; set; }
    public decimal Targetpercentage05 { get; set; }
    public int Blocked { get; set; }
    /// <summary>
    /// Picture and GUID are strings, like Code and Description, so they are null on a new instance
    /// until assigned. Every decimal starts at 0.
    /// </summary>
    public string Picture { get; set; }
    public string GUID { get; set; }
  }
}
