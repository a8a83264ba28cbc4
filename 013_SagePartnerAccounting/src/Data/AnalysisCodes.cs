/*
 * Holds one analysis entry, with Analysiscode and Taxcode as integers and the description and both
 * account fields as strings.
 */
namespace Sage.PartnerAccounting.Data
{
    class AnalysisCodes
    {
        private int Analysiscode { get; set;}
        private string Analysisdesc { get; set;}
        private string Controlaccount { get; set;}
        private string Incomeaccount { get; set;}
        private int Taxcode { get; set;}
    }
}
