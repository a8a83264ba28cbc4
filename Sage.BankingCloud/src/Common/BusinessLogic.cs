using System.Collections.Generic;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Common.BusinessLogic
{
    /// <summary>
    /// The product's link to the banking cloud: addresses, headers, the organisation, company and
    /// bank account, and the storage of the signing key. The account setup fills in what it sets up.
    /// </summary>
    public interface IBankCloudDetails
    {
        string OrgID { get; set; }
        string CompanyID { get; set; }
        string AdminUserID { get; set; }
        string BankAccountID { get; set; }
        IKeyStorage SigningKey { get; set; }
    }

    public class DefaultBankCloudDetails : IBankCloudDetails
    {
        public string ProductID { get; set; }
        public string ProviderHeader { get; set; }
        public string APIEndpoint { get; set; }
        public string APITokenServiceEndpoint { get; set; }
        public string OrgID { get; set; }
        public string CompanyID { get; set; }
        public string AdminUserID { get; set; }
        public string BankAccountID { get; set; }
        public Dictionary<string, string> ClientData { get; set; }
        public Dictionary<string, string> LicenseData { get; set; }
        public IKeyStorage SigningKey { get; set; }
    }

    public interface ICompanyInfo
    {
        string CompanyName { get; }
    }

    public class DefaultCompanyInfo : ICompanyInfo
    {
        public string CompanyName { get; set; }
        public string StdIndustryCode { get; set; }
        public string ZipCode { get; set; }
        public string VatNumber { get; set; }
        public string UserID { get; set; }
        public string CrmID { get; set; }
    }

    /// <summary>
    /// What the account setup works on, and what it created.
    /// </summary>
    public interface IBankCloudCrudManager
    {
        IBankCloudDetails BankCloudDetails { get; }
        ICompanyInfo CompanyInfo { get; }
        bool OrgCreated { get; }
        bool CompanyCreated { get; }
        bool AccountCreated { get; }
    }

    public class DefaultBankCloudCrudManager : IBankCloudCrudManager
    {
        public DefaultBankCloudCrudManager(IBankCloudDetails productBankCloudDetails, ICompanyInfo productCompanyInfo)
        {
            BankCloudDetails = productBankCloudDetails;
            CompanyInfo = productCompanyInfo;
        }

        public IBankCloudDetails BankCloudDetails { get; private set; }
        public ICompanyInfo CompanyInfo { get; private set; }
        public bool OrgCreated { get; internal set; }
        public bool CompanyCreated { get; internal set; }
        public bool AccountCreated { get; internal set; }

        /// <summary>
        /// The product's own values for a new bank account's fields; none by default.
        /// </summary>
        public virtual Dictionary<string, string> ReadBankAccountFields()
        {
            return new Dictionary<string, string>();
        }
    }
}
