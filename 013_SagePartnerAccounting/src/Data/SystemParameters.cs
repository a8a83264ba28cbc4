/*
 * Holds one system parameters row keyed by a string Id: eleven numbered Invmsg text slots, a
 * Version string and a Datemask string, all null until set.
 */
namespace Sage.PartnerAccounting.Data
{
  using System;

  public class SystemParameters
  {
    public string Id { get; set; }
    /// <summary>
    /// Invmsg01 to Invmsg11 are separate properties, not a list, so slot n is chosen by its name.
    /// </summary>
    public string Invmsg01 { get; set; }
    public string Invmsg02 { get; set; }
    public string Invmsg03 { get; set; }
    public string Invmsg04 { get; set; }
    public string Invmsg05 { get; set; }
    public string Invmsg06 { get; set; }
    public string Invmsg07 { get; set; }
    public string Invmsg08 { get; set; }
    public string Invmsg09 { get; set; }
    public string Invmsg10 { get; set; }
    public string Invmsg11 { get; set; }
    public string Version { get; set; }
    public string Datemask { get; set; }
  }
}
