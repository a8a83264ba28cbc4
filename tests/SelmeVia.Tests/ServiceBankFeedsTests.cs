/*
 * Runs one bank-feed scenario end to end against the running service: register a user, look up
 * banks and their login fields, link a bank, tie an account to the cash book, request feeds,
 * import them into the local store, then unlink and unregister. Each step reads the state the step
 * before it left, so the order of calls matters.
 */
using System;
using System.Linq;
using SelmeVia.BRAVIRAYodleeServices;
using SelmeVia.Kernal.Yodlee;
using Xunit;

namespace SelmeVia.Tests
{
    [Collection("SelmeViaServices")]
    public class ServiceBankFeedsTests
    {
        [Fact]
        public void ABankIsLinkedAndItsFeedsAreReadIntoTheLocalStore()
        {
            YodleeAPI api = new YodleeAPI();
            // A GUID in the account id makes each run a new user, so rows from earlier runs are
            // never read back.
            string user = api.RegisterUpdateYodleeUser("ACC-" + Guid.NewGuid(), 15, "owner@example.com");
            // With empty search text only the country filters, and the seed has one bank per
            // country.
            Assert.Equal(new[] { "First Test Bank" }, api.SearchBankByCountryCode("", "ZA").Select(b => b.BankName));
            Assert.Equal("Second Test Bank", api.SearchBankByCountryCode("second", "NA").Single().BankName);
            Assert.Equal(2, api.GetBankList(user, "CO1").Length);
            YBankLoginFields[] fields = api.GetBankLoginFields("1001");
            Assert.Equal(new[] { "Username", "Password" }, fields.Select(f => f.FieldName));
            Assert.Equal(new[] { "PIN" }, api.GetBankLoginFields("1002").Select(f => f.FieldName));
            fields[0].Value = "owner";
            fields[1].Value = "wrong";
            // The fields go by ref, and the refusal comes back as a VellaLixException whose ErrMsg
            // carries the service's text.
            Assert.Equal("The bank refused the login.", Assert.Throws<VellaLixException>(() => api.LinkBankServiceToUser(user, "CO1", "1001", ref fields)).ErrMsg);
            fields[1].Value = "secret";
            YUserBank linked = api.LinkBankServiceToUser(user, "CO1", "1001", ref fields);
            Assert.Equal(linked.ContentId, api.GetUserBanks(user, "CO1").Single().ContentId);
            YLinkedUserBankAccountType[] accounts = api.GetUserBankAccounts(user, "CO1", linked.ContentId, false);
            Assert.Equal(new[] { "1234", "5678" }, accounts.Select(a => a.accountNumber));
            api.UpdateBankAccount_ToCashBookStatus(user, accounts[0].BankAccGuid, 3, DateTime.Today);
            Assert.Equal("3", api.GetUserBankAccounts(user, "CO1", linked.ContentId, false)[0].CashBookAccNum);
            // With true only the second account comes back, the one not tied to a cash book two
            // lines above.
            Assert.Equal(accounts[1].BankAccGuid, api.GetUserBankAccounts(user, "CO1", linked.ContentId, true).Single().BankAccGuid);
            YRefreshStatusInfo status = new YRefreshStatusInfo();
            // The start date falls between the first account's two seeded transactions, so only
            // the later one is counted.
            YFeedRequestInfo feed = api.InsertNewForcedBankRequestFeed(user, accounts[0].BankAccGuid, new DateTime(2026, 11, 3), ref status);
            Assert.Equal(1, feed.NoOfTransactions);
            api.InsertNewBankRequestFeed(user, accounts[1].BankAccGuid, ref status);
            // The queued feed requests are imported only by this sync; the per-account counts
            // below depend on it having run.
            Assert.True(new YodleeData().SyncYodleeLiveTransactions());
            Assert.Equal(1, api.GetBankTransactionCount(user, accounts[0].BankAccGuid));
            Assert.Equal(1, api.GetBankTransactionCount(user, accounts[1].BankAccGuid));
            Assert.Equal(linked.ContentId, api.GetUserBankContentIDByBankAccGuid(user, accounts[0].BankAccGuid));
            Assert.All(api.GetFeedRequestsForUser(user, 5), r => Assert.True(r.Status == (int)YodleeData.RequestStatusEnum.Imported && r.NoOfImportedTransactions == r.NoOfTransactions));
            Assert.Equal(feed.FeedRequestGuid, api.GetFeedRequests(user, accounts[0].BankAccGuid).Single().FeedRequestGuid);
            api.UnLinkBankFromUser(user, linked.ContentId);
            // After unlinking, the user's bank list is null rather than empty.
            Assert.Null(api.GetUserBanks(user, "CO1"));
            api.UnRegisterUser(user);
            // Once unregistered, any call for the user throws with the service's "Unknown user."
            // text.
            Assert.Equal("Unknown user.", Assert.Throws<VellaLixException>(() => api.GetUserBanks(user, "CO1")).ErrMsg);
        }
    }
}
