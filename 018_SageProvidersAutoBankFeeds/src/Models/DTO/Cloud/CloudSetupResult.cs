/*
 * Reports the organisation, company and bank account IDs produced by a cloud setup, each with a
 * flag telling whether it was newly created, together with the token, the admin user and the
 * details of any new bank account.
 */
namespace Sage.Providers.AutoBankFeeds.Models.DTO.Cloud
{
    public class CloudSetupResult
    {
        public string OrganisationID { get; set; }
        public bool OrganisationCreated { get; set; }        
        public string CompanyID { get; set; }        
        public bool CompanyCreated { get; set; }        
        public string BankAccountID { get; set; }
        public bool BankAccountCreated { get; set; }
        public NewBankAccount NewBankAccountDetails { get; set; }        
        public string Token { get; set; }        
        public string AdminUserID { get; set; }               
    }
}
