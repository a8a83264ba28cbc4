/*
 * Reads the home-currency code from the company's generic parameters at the given path, falling
 * back to "ZAR" when there is no record or no text value.
 */
namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    class ZA50GenParm
    {
        public string GetHomeCurrency(string path)
        {
            var result = new Sage.PartnerAccounting.Data.Parameters.GenericParmsT();
            // The parameters module is disposed before the result is inspected.
            using (Sage.PartnerAccounting.Modules.Parameters parameters = new Sage.PartnerAccounting.Modules.Parameters(path))
            {
                result = parameters.GetGenParmRecord("ISO_HOME_CURR", Sage.PartnerAccounting.Modules.Parameters.enmLinkTypes.glrFixed, "");
            }
            if (result == null) return "ZAR";
            return result.CharColumn == null ? "ZAR" : result.CharColumn;

        }
    }
}
