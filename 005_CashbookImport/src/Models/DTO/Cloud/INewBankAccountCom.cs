/*
 * Declares the dispatch-only COM shape of a newly set-up bank account. It holds the account's ID,
 * name and type, the bank and its name, the branch and account identifiers, the data provider,
 * whether authorisation is always required, and the date from which data is requested.
 */
using System;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.Cloud
{
    /// <summary>
    /// INewBankAccountCom
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("5A607FF2-D18C-4266-9581-1E27A9186407")]
    public interface INewBankAccountCom
    {
        [DispId(0)]
        string AccountName { get; set; }
        [DispId(1)]
        string AccountType { get; set; }
        [DispId(2)]
        bool AuthAlwaysRequired { get; set; }
        [DispId(3)]
        string BankAccountID { get; set; }
        [DispId(4)]
        string BankID { get; set; }
        [DispId(5)]
        string BankName { get; set; }
        [DispId(6)]
        string BranchIdentifier { get; set; }
        [DispId(7)]
        string AccountIdentifier { get; set; }
        [DispId(8)]
        string DataProvider { get; set; }
        /// <summary>
        /// A DateTime property crosses dispatch as an automation DATE value.
        /// </summary>
        [DispId(9)]
        DateTime RequestedStartDate { get; set; }

    }
}
