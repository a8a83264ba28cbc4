/*
 * Holds one tax setup row keyed by a long Taxsetupid: a security token, contact names, phone
 * numbers and email, Vatregno, Tradingname, a period category, a flag, a start month and two spare
 * strings.
 */
namespace Sage.PartnerAccounting.Data
{
  public class TaxManagerSetup
  {
    public long Taxsetupid { get; set; }
    public string Securitytoken { get; set; }
    public string Contactpersonname { get; set; }
    public string Contactpersonsurname { get; set; }
    public string Tel1 { get; set; }
    public string Tel2 { get; set; }
    public string Cellphone { get; set; }
    public string Contactemail { get; set; }
    public string Vatregno { get; set; }
    public string Tradingname { get; set; }
    public int Taxperiodcategory { get; set; }
    /// <summary>
    /// Useoldmethod is a bool, so it reads false until set. Startmonth and Taxperiodcategory are
    /// plain ints with no range check here.
    /// </summary>
    public bool Useoldmethod { get; set; }
    public int Startmonth { get; set; }
    public string Spare1 { get; set; }
    public string Spare2 { get; set; }
  }
}
