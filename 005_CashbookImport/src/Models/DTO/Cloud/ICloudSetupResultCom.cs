/*
 * Declares the dispatch-only COM shape of the result that SetCloudDetails returns. For the
 * organisation, company and bank account it pairs an ID with a flag saying whether that item was
 * created, and it adds an admin user, a token and new bank account details.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.Cloud
{
    /// <summary>
    /// ICloudSetupResultCom
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("5F585D8F-B09F-410F-B6AE-1FAD6EE11E43")]
    public interface ICloudSetupResultCom
    {
        [DispId(0)]
        string AdminUserID { get; set; }
        [DispId(1)]
        bool BankAccountCreated { get; set; }
        [DispId(2)]
        string BankAccountID { get; set; }
        [DispId(3)]
        bool CompanyCreated { get; set; }
        [DispId(4)]
        string CompanyID { get; set; }
        /// <summary>
        /// Typed through INewBankAccountCom, which also carries the requested start date.
        /// </summary>
        [DispId(5)]
        INewBankAccountCom NewBankAccountDetails { get; set; }
        [DispId(6)]
        bool OrganisationCreated { get; set; }
        [DispId(7)]
        string OrganisationID { get; set; }
        [DispId(8)]
        string Token { get; set; }
    }
}
