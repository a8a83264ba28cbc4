/*
 * Describes a template by a long Id and a Code, with integer scheduling fields and an Invoice
 * string; every integer starts at zero.
 */
namespace Sage.PartnerAccounting.Data
{
    public class ContractTemplates
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public int Interval { get; set; }
        public int Recur { get; set; }
        public int Billday { get; set; }
        public int Recurmax { get; set; }
        public int Billmonth { get; set; }
        public string Invoice { get; set; }
    }
}
