/*
 * Holds the cloud identifiers and token a connection uses. AutoBankFeedsParser reads
 * OrganisationID, Token and BankAccountID from it, and the last of these becomes part of each
 * statement transaction id.
 */
namespace Sage.Providers.AutoBankFeeds.Models.DTO.Cloud
{
    public class CloudSetup
    {        
        public string OrganisationID { get; set; }
        public string CompanyID { get; set; }
        public CloudCompanyDetails CompanyDetails { get; set; }
        public string AdminUserID { get; set; }
        public string BankAccountID { get; set; }
        public string Token { get; set; }
        public int LastTransactionID { get; set; }
        public string ProviderSerialNo { get; set; }
        public int ProviderProductID { get; set; }
    }
}
