/*
 * Mirrors bank feed requests and their transactions from the remote bank feeds service into the
 * local SQLite store reached through dbCSSDK at Globals.LocalDBpath. SaveFeedRequest records a
 * request once the service accepts it; SyncYodleeLiveTransactions later polls every request not
 * yet Imported, copies the live status onto it, and for completed ones pulls the transactions and
 * marks the request Imported. SaveBankAccounts records which linked bank (ContentID) each of a
 * user's accounts belongs to. Each of these methods opens its own context and calls SaveChanges
 * once at the end, and request status travels as the int values of RequestStatusEnum.
 */
using SelmeVia.BRAVIRAYodleeServices;
using SelmeVia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using SelmeVia.Kernal.Data.EFCore;
using System.Runtime.InteropServices;
namespace SelmeVia.Kernal.Yodlee
{
    [ComVisible(false)]
    public class YodleeData : IYodleeData
    {
        /// <summary>
        /// Status codes stored as int in the request rows; the sync treats any value other than
        /// Imported (4) as still to be checked and reads transactions only for Completed (3), so a
        /// request moves 1 or 2, then 3, then 4.
        /// </summary>
        public enum RequestStatusEnum
        {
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
        public List<tblYodleeUser> GetUsers()
        {
            return null;
        }
        public List<tblYodleeUserAccount> GetBankUserAccounts(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
        internal tblYodleeFeedsRequest CreateBankFeedRequest(
            Guid UserGuid, Guid BankAccGuid, Guid OperationID, DateTime? LastExecutedTime)
        {
            return null;
        }
        public List<tblYodleeFeedsRequest> GetAllBankFeedRequests(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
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
        /// Asks the bank feeds service how far each local feed request that is not imported yet
        /// is, and reads the transactions of each completed one into the local store; false when
        /// the service or the store failed.
        /// </summary>
        public bool SyncYodleeLiveTransactions()
        {
            try
            {
                using (dbCSSDK db = new dbCSSDK(Globals.LocalDBpath))
                {
                    // ToList materialises the pending requests before the loop, so the context can
                    // track edits and new transaction rows while iterating; all of them are
                    // written by the single SaveChanges below, and any exception before it means
                    // nothing from this run is saved.
                    foreach (SelmeVia.Kernal.Data.EFCore.SQLite.tblYodleeFeedsRequest req in db.tblYodleeFeedsRequest.Where(r => r.Status != (int)RequestStatusEnum.Imported).ToList())
                    {
                        // The service is the source of truth: the local status, transaction count
                        // and end stamp are overwritten by the live values before deciding whether
                        // to import.
                        BankFeedsRequest live = YodleeUtility.GetBankFeedRequest(req.UserGuid, req.BankAccGuid, req.FeedRequestGuid);
                        req.Status = live.Status;
                        req.NoOfTransactions = live.NoOfTransactions;
                        req.RequestEndDateTimeStamp = live.RequestEndDateTimeStamp;
                        // For example, a local request at 2 that the service now reports as 3 gets
                        // its transactions read and finishes at 4 in this pass; one still reported
                        // as 2 only has its status, count and end stamp refreshed.
                        if (live.Status == (int)RequestStatusEnum.Completed)
                        {
                            // The count the service reported is passed as text to request that
                            // many transactions for this feed request.
                            BankTransactions[] transactions = YodleeUtility.GetBankFeedRequestTransactions(req.UserGuid, req.BankAccGuid, req.FeedRequestGuid, "", live.NoOfTransactions.ToString());
                            // A null result is treated as an empty set, so the request is still
                            // marked Imported, with zero imported transactions.
                            foreach (BankTransactions t in transactions ?? new BankTransactions[0])
                                db.tblYodleeBankTransactions.Add(new tblYodleeBankTransaction { FeedRequestID = new Guid(req.FeedRequestGuid), BankAccGuid = new Guid(req.BankAccGuid), UserGuid = new Guid(req.UserGuid), Description = t.description, Amount = t.amount, TransDate = t.transDate, dtStamp = t.dtStamp });
                            // Records how many rows actually came back, which can differ from
                            // NoOfTransactions reported by the service.
                            req.NoOfImportedTransactions = transactions == null ? 0 : transactions.Length;
                            req.Status = (int)RequestStatusEnum.Imported;
                        }
                    }
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under the "Error" category; callers learn
                // of the failure just through the false result.
                YodleeUtility.InsertYodleeAuditTrail(null, ex.Message, "Error");
                return false;
            }
        }

        /// <summary>
        /// Keeps a feed request that the service accepted, for SyncYodleeLiveTransactions.
        /// </summary>
        internal static void SaveFeedRequest(string UserGuid, FeedRequestInfo info)
        {
            using (dbCSSDK db = new dbCSSDK(Globals.LocalDBpath))
            {
                // The request is stored exactly as the service described it, including its Status,
                // so anything other than Imported makes it a candidate for the next sync; no check
                // for an existing row is made here.
                db.tblYodleeFeedsRequest.Add(new SelmeVia.Kernal.Data.EFCore.SQLite.tblYodleeFeedsRequest { FeedRequestGuid = info.FeedRequestGuid, UserGuid = UserGuid, BankAccGuid = info.BankAccGuid, ImportSource = info.ImportSource, ModifingUserGuid = info.ModifingUserGuid, NoOfTransactions = info.NoOfTransactions, ReqFromDateTimeStamp = info.ReqFromDateTimeStamp, RequestEndDateTimeStamp = info.RequestEndDateTimeStamp, Status = info.Status });
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Keeps which linked bank (ContentID) each of the user's bank accounts belongs to.
        /// </summary>
        internal static void SaveBankAccounts(string UserGuid, string ContentID, LinkedUserBankAccount[] accounts)
        {
            using (dbCSSDK db = new dbCSSDK(Globals.LocalDBpath))
            {
                // A null array adds nothing; SaveChanges then runs with no changes.
                foreach (LinkedUserBankAccount account in accounts ?? new LinkedUserBankAccount[0])
                {
                    // Find takes the key values in the order (UserGuid, BankAccGuid) and also sees
                    // rows added earlier in this loop, so an account is added once even if
                    // repeated; an account already stored keeps its old ContentId even when
                    // ContentID differs.
                    if (db.tblYodleeBankAccounts.Find(UserGuid, account.BankAccGuid) == null)
                        db.tblYodleeBankAccounts.Add(new SelmeVia.Kernal.Data.EFCore.SQLite.tblYodleeBankAccount { UserGuid = UserGuid, BankAccGuid = account.BankAccGuid, ContentId = ContentID });
                }
                db.SaveChanges();
            }
        }
        public List<tblYodleeBankTransaction> GetBankTransactions(Guid UserGuid, Guid BankAccGuid)
        {
            return null;
        }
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
        static Exception HandleException(Exception exception)
        {
            return null;
        }
    }
}
