using System;

namespace Sage.BankingCloud.Client.Models
{
    // The banking cloud's JSON, under its own member names.

    public class ApiPreviewData
    {
        public string Method { get; set; }
        public string Url { get; set; }
    }

    public class CloudOrganisation
    {
        public string organisationId { get; set; }
        public string name { get; set; }
    }

    public class Bank
    {
        public string bankId { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// status is one of pending, active, authRequired, verifyingAuth, cancelled and invalid.
    /// </summary>
    public class BankAccount
    {
        public string bankAccountId { get; set; }
        public string accountName { get; set; }
        public string accountIdentifier { get; set; }
        public string accountType { get; set; }
        public string bankId { get; set; }
        public string branchIdentifier { get; set; }
        public string dataProvider { get; set; }
        public string status { get; set; }
        public bool authAlwaysRequired { get; set; }
        public string requestedStartDate { get; set; }
    }

    public class BankAccounts
    {
        public BankAccount[] items { get; set; }
    }

    public class BankTransactionCategory
    {
        public string topLevelCategory { get; set; }
    }

    /// <summary>
    /// transactionId is the transaction's place in its account, from 1.
    /// </summary>
    public class BankTransaction
    {
        public long transactionId { get; set; }
        public DateTime? datePosted { get; set; }
        public string transactionNarrative { get; set; }
        public decimal transactionAmount { get; set; }
        public string referenceNumber { get; set; }
        public string transactionType { get; set; }
        public BankTransactionCategory category { get; set; }
    }

    /// <summary>
    /// One page: the transactions from startIndex to endIndex of total.
    /// </summary>
    public class BankTransactionsCollection
    {
        public int startIndex { get; set; }
        public int endIndex { get; set; }
        public int total { get; set; }
        public BankTransaction[] transactions { get; set; }
    }

    public class BankTransactions
    {
        public BankTransactionsCollection bankTransactionList { get; set; }
    }
}
