/*
 * Holds one tax box entry: box, entry and tax type numbers, a GDC code, a date, a reference, an
 * account number, an amount, a tax amount and a description.
 */
namespace Sage.PartnerAccounting.Data
{
  using System;

  public class TaxBox
  {
    public int Boxno { get; set; }
    public int Entrytype { get; set; }
    public int Taxtype { get; set; }
    public string GDC { get; set; }
    public DateTime Ddate { get; set; }
    public string Ref { get; set; }
    public string Accnumber { get; set; }
    public decimal Amount { get; set; }
    /// <summary>
    /// Taxamt is stored on its own. Nothing here derives it from Amount.
    /// </summary>
    public decimal Taxamt { get; set; }
    public string Description { get; set; }
  }
}
