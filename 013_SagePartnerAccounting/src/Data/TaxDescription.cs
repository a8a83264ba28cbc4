/*
 * Holds two independent sets of description strings: 32 numbered Taxboxdesc slots, 01 to 32, and
 * 99 numbered Taxdesc slots, 01 to 99. It is a plain property bag with no constructor, indexer or
 * checks, so each slot is read and written through its own property name, and every slot is null
 * until assigned. The two sets share no rule in code. Taxboxdesc05 and Taxdesc05 are unrelated
 * properties, and the class never keeps them in step or copies one into the other.
 */
namespace Sage.PartnerAccounting.Data
{
  public class TaxDescription
  {
    /// <summary>
    /// The suffix is always two digits, so box 3 maps to Taxboxdesc03, not Taxboxdesc3. Code that
    /// builds a property name from a number has to zero-pad it. The set stops at Taxboxdesc32, so a
    /// number from 33 upward has no matching property in this set, and neither has 0.
    /// </summary>
    public string Taxboxdesc01 { get; set; }
    public string Taxboxdesc02 { get; set; }
    public string Taxboxdesc03 { get; set; }
    public string Taxboxdesc04 { get; set; }
    public string Taxboxdesc05 { get; set; }
    public string Taxboxdesc06 { get; set; }
    public string Taxboxdesc07 { get; set; }
    public string Taxboxdesc08 { get; set; }
    public string Taxboxdesc09 { get; set; }
    public string Taxboxdesc10 { get; set; }
    public string Taxboxdesc11 { get; set; }
    public string Taxboxdesc12 { get; set; }
    public string Taxboxdesc13 { get; set; }
    public string Taxboxdesc14 { get; set; }
    public string Taxboxdesc15 { get; set; }
    public string Taxboxdesc16 { get; set; }
    public string Taxboxdesc17 { get; set; }
    public string Taxboxdesc18 { get; set; }
    public string Taxboxdesc19 { get; set; }
    public string Taxboxdesc20 { get; set; }
    public string Taxboxdesc21 { get; set; }
    public string Taxboxdesc22 { get; set; }
    public string Taxboxdesc23 { get; set; }
    public string Taxboxdesc24 { get; set; }
    public string Taxboxdesc25 { get; set; }
    public string Taxboxdesc26 { get; set; }
    public string Taxboxdesc27 { get; set; }
    public string Taxboxdesc28 { get; set; }
    public string Taxboxdesc29 { get; set; }
    public string Taxboxdesc30 { get; set; }
    public string Taxboxdesc31 { get; set; }
    public string Taxboxdesc32 { get; set; }
    /// <summary>
    /// Taxdesc runs from Taxdesc01 to Taxdesc99 with the same two-digit suffix; slot 1 is Taxdesc01
    /// and slot 42 is Taxdesc42. There is no Taxdesc00, so a zero-based count must add one before
    /// picking the name. The first slot of this set sits right after Taxboxdesc32, but its
    /// numbering starts again at 01 rather than going on from 33.
    /// </summary>
    public string Taxdesc01 { get; set; }
    public string Taxdesc02 { get; set; }
    public string Taxdesc03 { get; set; }
    public string Taxdesc04 { get; set; }
    public string Taxdesc05 { get; set; }
    public string Taxdesc06 { get; set; }
    public string Taxdesc07 { get; set; }
    public string Taxdesc08 { get; set; }
    public string Taxdesc09 { get; set; }
    public string Taxdesc10 { get; set; }
    public string Taxdesc11 { get; set; }
    public string Taxdesc12 { get; set; }
    public string Taxdesc13 { get; set; }
    public string Taxdesc14 { get; set; }
    public string Taxdesc15 { get; set; }
    public string Taxdesc16 { get; set; }
    public string Taxdesc17 { get; set; }
    public string Taxdesc18 { get; set; }
    public string Taxdesc19 { get; set; }
    public string Taxdesc20 { get; set; }
    public string Taxdesc21 { get; set; }
    public string Taxdesc22 { get; set; }
    public string Taxdesc23 { get; set; }
    public string Taxdesc24 { get; set; }
    public string Taxdesc25 { get; set; }
    public string Taxdesc26 { get; set; }
    public string Taxdesc27 { get; set; }
    public string Taxdesc28 { get; set; }
    public string Taxdesc29 { get; set; }
    public string Taxdesc30 { get; set; }
    public string Taxdesc31 { get; set; }
    public string Taxdesc32 { get; set; }
    public string Taxdesc33 { get; set; }
    public string Taxdesc34 { get; set; }
    public string Taxdesc35 { get; set; }
    public string Taxdesc36 { get; set; }
    public string Taxdesc37 { get; set; }
    public string Taxdesc38 { get; set; }
    public string Taxdesc39 { get; set; }
    public string Taxdesc40 { get; set; }
    public string Taxdesc41 { get; set; }
    public string Taxdesc42 { get; set; }
    public string Taxdesc43 { get; set; }
    public string Taxdesc44 { get; set; }
    public string Taxdesc45 { get; set; }
    public string Taxdesc46 { get; set; }
    public string Taxdesc47 { get; set; }
    public string Taxdesc48 { get; set; }
    public string Taxdesc49 { get; set; }
    public string Taxdesc50 { get; set; }
    public string Taxdesc51 { get; set; }
    public string Taxdesc52 { get; set; }
    public string Taxdesc53 { get; set; }
    public string Taxdesc54 { get; set; }
    public string Taxdesc55 { get; set; }
    public string Taxdesc56 { get; set; }
    public string Taxdesc57 { get; set; }
    public string Taxdesc58 { get; set; }
    public string Taxdesc59 { get; set; }
    public string Taxdesc60 { get; set; }
    public string Taxdesc61 { get; set; }
    public string Taxdesc62 { get; set; }
    public string Taxdesc63 { get; set; }
    public string Taxdesc64 { get; set; }
    public string Taxdesc65 { get; set; }
    public string Taxdesc66 { get; set; }
    public string Taxdesc67 { get; set; }
    public string Taxdesc68 { get; set; }
    public string Taxdesc69 { get; set; }
    public string Taxdesc70 { get; set; }
    public string Taxdesc71 { get; set; }
    public string Taxdesc72 { get; set; }
    public string Taxdesc73 { get; set; }
    public string Taxdesc74 { get; set; }
    public string Taxdesc75 { get; set; }
    public string Taxdesc76 { get; set; }
    public string Taxdesc77 { get; set; }
    public string Taxdesc78 { get; set; }
    public string Taxdesc79 { get; set; }
    public string Taxdesc80 { get; set; }
    public string Taxdesc81 { get; set; }
    public string Taxdesc82 { get; set; }
    public string Taxdesc83 { get; set; }
    public string Taxdesc84 { get; set; }
    public string Taxdesc85 { get; set; }
    public string Taxdesc86 { get; set; }
    public string Taxdesc87 { get; set; }
    public string Taxdesc88 { get; set; }
    public string Taxdesc89 { get; set; }
    public string Taxdesc90 { get; set; }
    public string Taxdesc91 { get; set; }
    public string Taxdesc92 { get; set; }
    public string Taxdesc93 { get; set; }
    public string Taxdesc94 { get; set; }
    public string Taxdesc95 { get; set; }
    public string Taxdesc96 { get; set; }
    public string Taxdesc97 { get; set; }
    public string Taxdesc98 { get; set; }
    /// <summary>
    /// Taxdesc99 is the last member of the class. A slot numbered 100 would need a three-digit
    /// suffix, unlike every other numbered name here.
    /// </summary>
    public string Taxdesc99 { get; set; }
  }
}
