/*
 * Specialises the default bank cloud CRUD manager so that reading bank account fields returns a
 * fixed set of values; the constructor only forwards its two arguments to the base.
 */
using System.Collections.Generic;
using Sage.BankingCloud.Common.BusinessLogic;

namespace Sage.Providers.AutoBankFeeds.DataAccess
{
    public class DerivedBankCloudCrudManager : DefaultBankCloudCrudManager
    {
        public DerivedBankCloudCrudManager(IBankCloudDetails productBankCloudDetails, ICompanyInfo productCcompanyInfo) : base(productBankCloudDetails, productCcompanyInfo)
        {

        }

        /// <summary>
        /// A new dictionary with literal name, account number and sort code values is built on each
        /// call, so a caller can modify it without affecting later calls.
        /// </summary>
        public override Dictionary<string, string> ReadBankAccountFields()
        {
            return new Dictionary<string, string>()
            {
                { "AccountName",  "PrepopulatedName" },
                { "AccountNumber",  "12345678" },
                { "SortCode",  "123456" }
            };            
        }
    }
}
