/*
 * A COM-visible wrapper over CloudSetupResult. Its explicit interface members forward each flag,
 * ID and token to the base-class properties, so COM clients read exactly the values stored on the
 * base result object.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;

namespace CashbookImport.Models.DTO.Cloud
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("219A63EB-BA5C-4123-AD2F-89AF53F6FA5B")]
    [ComVisible(true)]
    [ProgId("CashbookImport.CloudSetupResultCom")]
    public class CloudSetupResultCom : CloudSetupResult, ICloudSetupResultCom
    {
        /// <summary>
        /// A plain auto-property that is not forwarded to the base class here. It stays null until
        /// a caller sets it.
        /// </summary>
        public INewBankAccountCom NewBankAccountDetails {get; set;}

        string ICloudSetupResultCom.AdminUserID { get { return base.AdminUserID; } set { base.AdminUserID = value; } }

        /// <summary>
        /// The created flags pass through unchanged: a bool on the base becomes the same bool for
        /// COM, and no conversion is applied.
        /// </summary>
        bool ICloudSetupResultCom.BankAccountCreated { get { return base.BankAccountCreated; } set { base.BankAccountCreated = value; } }

        string ICloudSetupResultCom.BankAccountID { get { return base.BankAccountID; } set { base.BankAccountID = value; } }

        bool ICloudSetupResultCom.CompanyCreated { get { return base.CompanyCreated; } set { base.CompanyCreated = value; } }

        string ICloudSetupResultCom.CompanyID { get { return base.CompanyID; } set { base.CompanyID = value; } }

        bool ICloudSetupResultCom.OrganisationCreated { get { return base.OrganisationCreated; } set { base.OrganisationCreated = value; } }

        string ICloudSetupResultCom.OrganisationID { get { return base.OrganisationID; } set { base.OrganisationID = value; } }

        string ICloudSetupResultCom.Token { get { return base.Token; } set { base.Token = value; } }
    }
}
