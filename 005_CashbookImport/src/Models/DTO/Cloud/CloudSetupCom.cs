/*
 * A COM-visible wrapper over CloudSetup whose explicit interface members forward to the base-class
 * properties. Values set through COM therefore land where .NET code reads them. Company details
 * arrive through a separate COM-typed property and reach the base setup only when GetSetup is
 * called, so callers set them first.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;

namespace CashbookImport.Models.DTO.Cloud
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BED663FB-4C1F-4B44-A1B7-791E952F3634")]
    [ComVisible(true)]
    [ProgId("CashbookImport.CloudSetupCom")]
    public class CloudSetupCom : CloudSetup, ICloudSetupCom
    {
        /// <summary>
        /// This property hides the base CompanyDetails with an interface-typed one, so the base
        /// value stays unchanged until GetSetup copies the details across.
        /// </summary>
        public ICloudCompanyDetailsCom CompanyDetails { get; set; }

        public CloudSetup GetSetup()
        {
            // GetSetup returns this same object typed as CloudSetup, not a copy, so the company
            // details written below change this instance. When CompanyDetails is null, any earlier
            // base value is kept.
            CloudSetup x = this;
            if (CompanyDetails != null)
            {
                x.CompanyDetails = new CloudCompanyDetails
                {
                    CompanyName = CompanyDetails.CompanyName,
                    VatNumber = CompanyDetails.VatNumber
                };
            }

            return x;
        }
        string ICloudSetupCom.AdminUserID { get { return base.AdminUserID; } set { base.AdminUserID = value; } }

        string ICloudSetupCom.BankAccountID { get { return base.BankAccountID; } set { base.BankAccountID = value; } }

        string ICloudSetupCom.CompanyID { get { return base.CompanyID; } set { base.CompanyID = value; } }

        string ICloudSetupCom.OrganisationID { get { return base.OrganisationID; } set { base.OrganisationID = value; } }

        string ICloudSetupCom.Token { get { return base.Token; } set { base.Token = value; } }
        int ICloudSetupCom.LastTransactionID { get { return base.LastTransactionID; } set { base.LastTransactionID = value; } }
        string ICloudSetupCom.ProviderSerialNo { get { return base.ProviderSerialNo; } set { base.ProviderSerialNo = value; } }
        int ICloudSetupCom.ProviderProductID { get { return base.ProviderProductID; } set { base.ProviderProductID = value; } }
    }
}
