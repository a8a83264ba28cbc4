/*
 * Holds a company's name and VAT number, carried inside CloudSetup.
 */
namespace Sage.Providers.AutoBankFeeds.Models.DTO.Cloud
{
    public class CloudCompanyDetails
    {
        public string CompanyName { get; set; }
        public string VatNumber { get; set; }
    }
}
