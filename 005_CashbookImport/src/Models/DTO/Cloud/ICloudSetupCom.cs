/*
 * Declares the dispatch-only COM shape of cloud setup input: admin, company, organisation and bank
 * account IDs, a token, provider details, the last transaction ID and nested company details.
 * IImportUtil.SetCloudDetails takes the concrete CloudSetupCom alongside a ServerCom and a
 * DefaultSettingsCom.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.Cloud
{
    /// <summary>
    /// ICloudSetupCom
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C0D79B42-3724-4D3D-B26B-C50F404EDF1F")]
    public interface ICloudSetupCom
    {
        [DispId(0)]
        string AdminUserID { get; set; }
        [DispId(1)]
        string BankAccountID { get; set; }
        /// <summary>
        /// Typed as the ICloudCompanyDetailsCom interface rather than a concrete class.
        /// </summary>
        [DispId(2)]
        ICloudCompanyDetailsCom CompanyDetails { get; set; }
        [DispId(3)]
        string CompanyID { get; set; }
        [DispId(4)]
        string OrganisationID { get; set; }
        [DispId(5)]
        string Token { get; set; }
        [DispId(6)]
        int LastTransactionID { get; set; }
        [DispId(7)]
        string ProviderSerialNo { get; set; }
        [DispId(8)]
        int ProviderProductID { get; set; }

    }
}
