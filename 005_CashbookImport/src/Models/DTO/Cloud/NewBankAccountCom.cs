/*
 * A COM-visible wrapper over NewBankAccount with no generated class interface. COM clients see the
 * account names, bank and branch identifiers, the data provider, the auth flag and the start date
 * only through explicit interface members, each of which reads and writes the same-named
 * base-class property.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;

namespace CashbookImport.Models.DTO.Cloud
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5B97932C-3234-463B-B887-601C83553262")]
    [ComVisible(true)]
    [ProgId("CashbookImport.NewBankAccountCom")]
    public class NewBankAccountCom : NewBankAccount, INewBankAccountCom
    {
        string INewBankAccountCom.AccountName { get { return base.AccountName; } set { base.AccountName = value; } }

        string INewBankAccountCom.AccountType { get { return base.AccountType; } set { base.AccountType = value; } }

        bool INewBankAccountCom.AuthAlwaysRequired { get { return base.AuthAlwaysRequired; } set { base.AuthAlwaysRequired = value; } }

        string INewBankAccountCom.BankAccountID { get { return base.BankAccountID; } set { base.BankAccountID = value; } }

        string INewBankAccountCom.BankID { get { return base.BankID; } set { base.BankID = value; } }

        string INewBankAccountCom.BankName { get { return base.BankName; } set { base.BankName = value; } }

        string INewBankAccountCom.BranchIdentifier { get { return base.BranchIdentifier; } set { base.BranchIdentifier = value; } }

        string INewBankAccountCom.AccountIdentifier { get { return base.AccountIdentifier; } set { base.AccountIdentifier = value; } }

        string INewBankAccountCom.DataProvider { get { return base.DataProvider; } set { base.DataProvider = value; } }

        /// <summary>
        /// The DateTime is passed straight through, so its Kind and time zone are neither converted
        /// nor checked here.
        /// </summary>
        DateTime INewBankAccountCom.RequestedStartDate { get { return base.RequestedStartDate; } set { base.RequestedStartDate = value; } }
    }
}
