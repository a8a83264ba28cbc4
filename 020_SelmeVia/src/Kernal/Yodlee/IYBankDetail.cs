/*
 * Declares the descriptive fields of a bank site: organisation and display names, home URL, and
 * content-service and site IDs held as strings.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYBankDetail
    {
        string OrganizationName { get; set; }

        string SiteDisplayName { get; set; }

        string HomeUrl { get; set; }

        string YContentServiceID { get; set; }

        string YSiteID { get; set; }
    }
}
