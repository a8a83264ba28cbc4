/*
 * Holds one activity record as private auto-properties; the codes, description, unit and yes/no
 * style fields are strings, and only Defaultrate is a decimal.
 */
namespace Sage.PartnerAccounting.Data
{
    class ActivityMaster
    {
        private string Activitycode { get; set;}
        private string Activitydesc { get; set;}
        private string Blocked { get; set;}
        private string Unit { get; set;}
        private string Chargeable { get; set;}
        private string Invlinked { get; set;}
        private string Defaultstorecode { get; set;}
        private string Defaultitemcode { get; set;}
        private decimal Defaultrate { get; set;}
        private string Usesellprices { get; set;}
    }
}
