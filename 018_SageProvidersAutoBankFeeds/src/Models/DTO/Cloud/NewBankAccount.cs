/*
 * Carries the details of a newly created cloud bank account, as returned inside CloudSetupResult,
 * covering its identity, owning bank, data provider, requested start date and authorisation rule.
 */
using System;

namespace Sage.Providers.AutoBankFeeds.Models.DTO.Cloud
{
    public class NewBankAccount
    {
        public string BankAccountID { get; set; }
        public string AccountName { get; set; }
        public string AccountType { get; set; }
        public string AccountIdentifier { get; set; }
        public string BranchIdentifier { get; set; }
        public string BankID { get; set; }
        public string BankName { get; set; }
        public DateTime RequestedStartDate { get; set; }
        public string DataProvider { get; set; }
        public bool AuthAlwaysRequired { get; set; }
    }
}
