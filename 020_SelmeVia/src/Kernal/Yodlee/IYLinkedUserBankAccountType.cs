/*
 * Declares a read-only view of a linked bank account: names, number, type, balance as a string,
 * three link GUIDs as strings and a cash book account number.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYLinkedUserBankAccountType
    {
        string AccountType { get; }

        string BankName { get; }

        string AccountNumber { get; }

        string AccountName { get; }

        string AccountDisplayName { get; }

        string AccountHolderName { get; }

        string AccountBalance { get; }

        string BankLinkGuid { get; }

        string BankAccGuid { get; }

        string BankGuid { get; }

        string CashBookAccNum { get; }
    }
}
