// Stand-in for the BTCALL_VerX COM library: the field numbers of the tax parameter records that callers
// name (the other *_Fields enums are built in Sage.PartnerAccounting). TParmT holds Id, tax account,
// provision account, exclusive flag, B/F tax type, then 100 tax rates, 100 other rates, 100 start dates
// and 100 end dates; TParmTaxBoxDescT holds 100 tax box descriptions, then 100 tax descriptions.
namespace BTCALL_VerX
{
    public enum TParmT_Fields
    {
        TaxPercent_01 = 6,
        TaxSDate_01 = 206,
        TaxEDate_01 = 306
    }

    public enum TParmTaxBoxDescT_Fields
    {
        TaxDesc_01 = 101
    }
}
