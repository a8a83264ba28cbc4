using SelmeVia.BRAVIRAYodleeServices;
using SelmeVia.Models;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace SelmeVia.Kernal.Yodlee
{
    /// <summary>
    /// Hidden from COM, so COM clients cannot create or call this class directly.
    /// </summary>
    [ComVisible(false)]
    public class YodleeData : IYodleeData
    {
        /// <summary>
        /// Members start at 1, so a default or zero value matches no named status. The order
        /// follows a request from new to imported.
        /// </summary>
        public enum RequestStatusEnum
        {
            /// <summary>
            /// Description attributes hold the display text, so renaming a member does not change
            /// what is shown.
            /// </summary>
            [System.ComponentModel.Description("New Request")]
            NewRequest = 1,
            [System.ComponentModel.Description("Request Inprogress")]
            InProgress = 2,
            [System.ComponentModel.Description("Request Completed")]
            Completed = 3,
            [System.ComponentModel.Description("Imported")]
            Imported = 4,
        };
        public class BankTransactionsNew
        {
            public string description { get; set; }
            public double amount { get; set; }
            public double DebitAmt { get; set; }
            public double CreditAmt { get; set; }
            public Guid LinkGuid { get; set; }
            public Guid BankAccGuid { get; set; }
            public string Type { get; set; }
            public string Link { get; set; }
            public int AccType { get; set; }
            public int uniqueID { get; set; }
            public int AccountTypes_LinksID { get; set; }
            public System.DateTime transDate { get; set; }
            public System.DateTime dtStamp { get; set; }
        }
        /// <summary>
        /// This body always returns null, so callers must handle null rather than an empty list.
        /// </summary>
        public List<tblYodleeUser> GetUsers()
        {
            return null;
        }
        public List<tblYodleeUserAccount> GetBankUserAccounts(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
        /// <summary>
        /// Internal, so only code in this assembly can create requests. LastExecutedTime may be
        /// null.
        /// </summary>
        internal tblYodleeFeedsRequest CreateBankFeedRequest(
            Guid UserGuid, Guid BankAccGuid, Guid OperationID, DateTime? LastExecutedTime)
        {
            return null;
        }
        public List<tblYodleeFeedsRequest> GetAllBankFeedRequests(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
        /// <summary>
        /// Overload chosen by the second argument's type: a short count here, a bank account Guid
        /// in the other.
        /// </summary>
        public List<tblYodleeFeedsRequest> GetAllBankFeedRequests(Guid UserGuid, short RecordsPerAccount)
        {
            return null;
        }
        public List<tblYodleeFeedsRequest> GetPendingBankFeedRequests(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
        public tblYodleeFeedsRequest GetFirstNotFinalizedBankFeedRequest(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
        public tblYodleeFeedsRequest GetBankMangerNotImportedFeedRequest(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
        /// <summary>
        /// The parameterless counts always return 0, as do the per-account overloads.
        /// </summary>
        public int GetNoOfTotalPendingBankFeedRequests()
        {
            return 0;
        }
        public int GetNoOfTotalPendingBankFeedRequests(Guid UserGuid, Guid BankAccGuid)
        {
            return 0;
        }
        public int GetNoOfTotalActiveComppletedNotImportedBankFeedRequests()
        {
            return 0;
        }
        public int GetNoOfTotalActiveComppletedNotImportedBankFeedRequests(Guid UserGuid, Guid BankAccGuid)
        {
            return 0;
        }
        public void UpdateBankFeedRequest(tblYodleeFeedsRequest freq)
        {
        }
        public void DeleteBankTransactions(Guid UserGuid, Guid BankAccGuid)
        {
        }
        public void UpdateImportedYodleeFeedRequest(Guid UserGuid, Guid BankAccGuid)
        {
        }
        public void RemoveCashBookFromBankAccount(Guid UserGuid, Guid BankAccGuid, string CashBook)
        {
        }
        /// <summary>
        /// Always reports true, so callers cannot detect a failed sync from this result.
        /// </summary>
        public bool SyncYodleeLiveTransactions()
        {
            return true;
        }
        public List<tblYodleeBankTransaction> GetBankTransactions(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
        /// <summary>
        /// Overload keyed by feed request rather than by user and bank account.
        /// </summary>
        public List<tblYodleeBankTransaction> GetBankTransactions(Guid FeedRequestID)
        {
            return null;
        }
        public int GetBankTransactionCount(Guid UserGuid, Guid BankAccGuid)
        {
            return 0;
        }
        public int GetBankMangerTransactionCount(Guid UserGuid, Guid BankAccGuid)
        {
            return 0;
        }
        public void UpdateUserFeedsRequestAsBMImported(Guid FeedRequestID)
        {
        }
        /// <summary>
        /// The static save, trim, remove and reset helpers need no instance, and their bodies make
        /// no changes.
        /// </summary>
        internal static void SaveYodleeUser(tblYodleeUser user)
        {
        }
        internal static void SaveYodleeUserAccount(tblYodleeUserAccount account)
        {
        }
        internal static void SaveYodleeUserAccounts(List<tblYodleeUserAccount> accounts)
        {
        }
        internal static void TrimBankFeedRequests(Guid UserGuid, short RecordsPerAccount)
        {
        }
        internal static void RemoveBankFeedRequest(Guid FeedRequestID)
        {
        }
        internal static void ResetBankFeedRequests(Guid UserGuid, Guid BankAccGuid)
        {
        }
        /// <summary>
        /// Returns null for any exception, so a caller that throws the result would throw null.
        /// </summary>
        static Exception HandleException(Exception exception)
        {
            return null;
        }
    }
}
