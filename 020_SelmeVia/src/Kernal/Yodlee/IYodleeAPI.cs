/*
 * Declares the bank-feed service contract: registering users, searching banks, linking and
 * unlinking bank services and accounts, refreshing linked items, attaching accounts to cash books,
 * and queuing and inspecting feed requests. SecKey is settable on the interface itself. Users,
 * companies and accounts are passed as GUID strings. RegisterUpdateYodleeUser instead takes an
 * account ID, a product ID and an email, and returns a string.
 */
using System;

namespace SelmeVia.Kernal.Yodlee
{
    public interface IYodleeAPI
    {
        string SecKey { get; set; }

        string RegisterUpdateYodleeUser(string AccountID, int ProductID, string Email);

        YBankDetail[] SearchBank(string SearchName);

        YBankDetail[] SearchBankByCountryCode(string SearchName, string CountryCode);

        YBankDetail[] GetBankList(string UserGuid, string CompanyGuid);

        YBankLoginFields[] GetBankLoginFields(string contentServiceId);

        void UnLinkBankFromUser(string UserGuid, string ContentId);

        void UnRegisterUser(string UserGuid);

        YUserBank[] GetUserBanks(string userGuid, string CompanyGuid);

        YLinkedUserBankAccountType[] GetUserBankAccounts(string UserGuid, string CompanyGuid, string ContentID, bool UnLinkedOnly);

        /// <summary>
        /// CashBookAccNum is a short here, while IYLinkedUserBankAccountType exposes CashBookAccNum
        /// as a string, so callers convert between the two.
        /// </summary>
        void UpdateBankAccount_ToCashBookStatus(string UserGuid, string BankAccGuid, short CashBookAccNum, DateTime FromTransDate);

        void UnlinkCashBookFromBankAccount(string UserGuid, string BankAccGuid, string CashBook);

        YRefreshResponse RefreshLinkedItem(string UserGuid, string ContentID, YRefreshDataContainer YRefreshContainer);

        /// <summary>
        /// yRefreshStatusInfo is passed by ref, so an implementation can replace the caller's
        /// status object as well as returning the account array.
        /// </summary>
        YLinkedUserBankAccountType[] RefreshBankAccountsFromLinkedService(string UserGuid, string ContentID, ref YRefreshStatusInfo yRefreshStatusInfo);

        /// <summary>
        /// BnkLngFlds is passed by ref, so an implementation may replace the caller's array, and
        /// callers should read it back after the call.
        /// </summary>
        YUserBank LinkBankServiceToUser(string UserGuid, string CompanyGuid, string ContentServiceId, ref YBankLoginFields[] BnkLngFlds);

        /// <summary>
        /// The login field array is again passed by ref, so the caller's array may be replaced
        /// after the credentials update.
        /// </summary>
        void UpdateContentServiceCredentials(string UserGuid, string ContentServiceId, string ContentId, ref YBankLoginFields[] BnkLngFlds);

        /// <summary>
        /// The status object is passed by ref alongside the returned YFeedRequestInfo, giving the
        /// caller two results from one call.
        /// </summary>
        YFeedRequestInfo InsertNewBankRequestFeed(string UserGuid, string BankAccGuid, ref YRefreshStatusInfo yRefreshStatusInfo);

        /// <summary>
        /// This differs from InsertNewBankRequestFeed only by the TransStartDate parameter.
        /// </summary>
        YFeedRequestInfo InsertNewForcedBankRequestFeed(string UserGuid, string BankAccGuid, DateTime TransStartDate, ref YRefreshStatusInfo yRefreshStatusInfo);

        string GetUserBankContentIDByBankAccGuid(string userGuid, string bankAccGuid);

        YodleeFeedsRequest[] GetFeedRequests(string userGuid, string bankAccGuid);

        /// <summary>
        /// RecordsPerAccount is a short and applies per bank account rather than to the whole
        /// returned array.
        /// </summary>
        YodleeFeedsRequest[] GetFeedRequestsForUser(string userGuid, short RecordsPerAccount);

        int GetBankTransactionCount(string userGuid, string bankAccGuid);

        YodleeFeedsRequest GetBankMangerNotImportedFeedRequest(string userGuid, string bankAccGuid);

        int GetBankMangerTransactionCount(string userGuidString, string bankAccGuidString);
    }
}
