/*
 * Takes a bank-feed user through a whole life cycle with the bank-feed API. It registers the user,
 * lists and searches banks, and links a bank with its login fields, first with a wrong password
 * and then with the right one. It then reads the accounts, marks one for a cash book, refreshes,
 * and requests and syncs feeds. It ends by unlinking the bank and removing the user. The user
 * string returned by registration and the linked bank's ContentId identify the data in every later
 * call.
 */
using System;
using System.Linq;
using SelmeVia.Kernal.Yodlee;

namespace SelmeVia.Example
{
    /// <summary>
    /// The host's part of the bank feeds: a user, the banks, a bank linked with its login fields
    /// (once with a wrong password), its accounts, a cash book link, a refresh, feed requests read
    /// into the local store, then the bank unlinked and the user removed.
    /// </summary>
    static class ServiceBankFeeds
    {
        public static int Run(string[] args)
        {
            YodleeAPI api = new YodleeAPI();
            string user = api.RegisterUpdateYodleeUser("ACC-1", 15, "owner@example.com");
            Console.WriteLine("User " + user);
            foreach (YBankDetail bank in api.GetBankList(user, "CO1")) Console.WriteLine("Bank {0}: {1} ({2})", bank.BankId, bank.BankName, bank.Country);
            // First throws when the search for "First" in "ZA" finds no bank, which ends the run.
            YBankDetail found = api.SearchBankByCountryCode("First", "ZA").First();
            YBankLoginFields[] fields = api.GetBankLoginFields(found.BankId);
            Console.WriteLine("Login fields of {0}: {1}", found.BankName, string.Join(", ", fields.Select(f => f.FieldDisplayName)));
            // The fields are filled by position: index 0 gets the user name and index 1 the
            // password. This needs the bank to return at least two login fields.
            fields[0].Value = "owner";
            fields[1].Value = "wrong";
            // Fields go by ref, so the second link attempt uses whatever array the first call left
            // in fields.
            try { api.LinkBankServiceToUser(user, "CO1", found.BankId, ref fields); }
            catch (Exception ex) { Console.WriteLine("Link refused: " + ex.Message); }
            fields[1].Value = "secret";
            YUserBank linked = api.LinkBankServiceToUser(user, "CO1", found.BankId, ref fields);
            Console.WriteLine("Linked {0} as {1}; user's banks: {2}", linked.AccommodationProvider, linked.ContentId, api.GetUserBanks(user, "CO1").Length);
            YLinkedUserBankAccountType[] accounts = api.GetUserBankAccounts(user, "CO1", linked.ContentId, false);
            foreach (YLinkedUserBankAccountType a in accounts) Console.WriteLine("Account {0} {1}: {2}", a.accountNumber, a.caption, a.balance);
            // Only the first account gets a cash book status, with a date one month back; the
            // listing after it passes true instead of false.
            api.UpdateBankAccount_ToCashBookStatus(user, accounts[0].BankAccGuid, 1, DateTime.Today.AddMonths(-1));
            Console.WriteLine("Not linked to a cash book: " + api.GetUserBankAccounts(user, "CO1", linked.ContentId, true).Length);
            Console.WriteLine("Refresh: " + api.RefreshLinkedItem(user, linked.ContentId, new YRefreshDataContainer()).RefreshRequestStatus.ResultMessage);
            // The one status object is passed by ref to the refresh and to every feed request, so
            // each call sees what the previous one left in it.
            YRefreshStatusInfo status = new YRefreshStatusInfo();
            api.RefreshBankAccountsFromLinkedService(user, linked.ContentId, ref status);
            foreach (YLinkedUserBankAccountType a in accounts)
            {
                YFeedRequestInfo feed = api.InsertNewBankRequestFeed(user, a.BankAccGuid, ref status);
                Console.WriteLine("Feed request {0}: {1} transactions", feed.FeedRequestGuid, feed.NoOfTransactions);
            }
            Console.WriteLine("Synced: " + new YodleeData().SyncYodleeLiveTransactions());
            foreach (YLinkedUserBankAccountType a in accounts) Console.WriteLine("Account {0}: {1} transactions in the local store, content {2}", a.accountNumber, api.GetBankTransactionCount(user, a.BankAccGuid), api.GetUserBankContentIDByBankAccGuid(user, a.BankAccGuid));
            foreach (YodleeFeedsRequest r in api.GetFeedRequestsForUser(user, 5)) Console.WriteLine("Request {0}: status {1}, {2} imported", r.FeedRequestGuid, r.Status, r.NoOfImportedTransactions);
            api.UnLinkBankFromUser(user, linked.ContentId);
            // GetUserBanks can return null once the bank is unlinked, so null is counted as zero
            // banks.
            Console.WriteLine("User's banks after unlinking: " + (api.GetUserBanks(user, "CO1") ?? new YUserBank[0]).Length);
            api.UnRegisterUser(user);
            return 0;
        }
    }
}
