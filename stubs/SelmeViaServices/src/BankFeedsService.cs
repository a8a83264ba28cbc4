// Stand-in for the bank feeds service that SelmeVia's YodleeUtility calls: users, the seeded banks,
// the banks users link with the right login values, their accounts and the feed requests of those
// accounts with the seeded transactions. A refused call faults with VellaLixException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SelmeVia.BRAVIRAYodleeServices;

namespace SelmeViaServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    class BankFeedsService : IYodleeServices
    {
        readonly Seed seed;
        readonly Dictionary<Guid, UserInfoWCF> users = new Dictionary<Guid, UserInfoWCF>();
        /// <summary>
        /// The linked banks by content id: the user, the bank and the link.
        /// </summary>
        readonly Dictionary<string, Tuple<Guid, Bank, UserBank>> links = new Dictionary<string, Tuple<Guid, Bank, UserBank>>();
        readonly Dictionary<string, LinkedUserBankAccount> accounts = new Dictionary<string, LinkedUserBankAccount>();
        readonly Dictionary<string, Tuple<BankFeedsRequest, BankTransactions[]>> feeds = new Dictionary<string, Tuple<BankFeedsRequest, BankTransactions[]>>();
        string lastError = "";

        public BankFeedsService(Seed seed)
        {
            this.seed = seed;
        }

        Exception Refuse(string message)
        {
            lastError = message;
            return new FaultException<VellaLixException>(new VellaLixException(message), message);
        }

        Guid User(string UserGuid)
        {
            Guid user;
            if (!Guid.TryParse(UserGuid, out user) || !users.ContainsKey(user)) throw Refuse("Unknown user.");
            return user;
        }

        Tuple<Guid, Bank, UserBank> Link(string UserGuid, string ContentId)
        {
            Tuple<Guid, Bank, UserBank> link;
            if (ContentId == null || !links.TryGetValue(ContentId, out link) || link.Item1 != User(UserGuid)) throw Refuse("The bank is not linked to the user.");
            return link;
        }

        /// <summary>
        /// The account of the linked bank, made on first use with a guid of its own.
        /// </summary>
        LinkedUserBankAccount Account(string contentId, FeedAccount a)
        {
            string key = contentId + "/" + a.accountNumber;
            LinkedUserBankAccount account;
            if (!accounts.TryGetValue(key, out account))
                accounts[key] = account = new LinkedUserBankAccount { BankAccGuid = Guid.NewGuid().ToString(), accountNumber = a.accountNumber, caption = a.caption, balance = a.balance, ImportStatus = "Linked", LinkLastUpdated = DateTime.Now };
            return account;
        }

        Tuple<string, FeedAccount> FindAccount(string UserGuid, string BankAccGuid)
        {
            Guid user = User(UserGuid);
            foreach (KeyValuePair<string, Tuple<Guid, Bank, UserBank>> link in links.Where(l => l.Value.Item1 == user))
                foreach (FeedAccount a in link.Value.Item2.accounts)
                    if (Account(link.Key, a).BankAccGuid == BankAccGuid) return Tuple.Create(link.Key, a);
            throw Refuse("Unknown bank account.");
        }

        public Guid RegisterUpdateYodleeUser(string Skey, UserInfoWCF usrInf)
        {
            if (string.IsNullOrEmpty(usrInf.AccountID)) throw Refuse("The user has no account id.");
            Guid user = users.Where(u => u.Value.AccountID == usrInf.AccountID).Select(u => u.Key).FirstOrDefault();
            if (user == Guid.Empty) user = Guid.NewGuid();
            users[user] = usrInf;
            return user;
        }

        /// <summary>
        /// The banks whose name holds the input; a two-letter country code also picks by country.
        /// </summary>
        public BankDetail[] SearchBankOnCountryCode(string Skey, string SearchInput, string CountryISO)
        {
            return seed.banks.Where(b => b.name.IndexOf(SearchInput ?? "", StringComparison.OrdinalIgnoreCase) >= 0 && ((CountryISO ?? "").Length != 2 || string.Equals(b.country, CountryISO, StringComparison.OrdinalIgnoreCase))).Select(Detail).ToArray();
        }

        BankDetail Detail(Bank b)
        {
            return new BankDetail { YDContentServID = b.id, AccommodationProvider = b.name, Country = b.country, NoOfLinkedAccounts = links.Values.Count(l => l.Item2 == b) };
        }

        public BankDetail[] SearchBankOnDB(string Skey, string YDContentServID) { return seed.banks.Where(b => b.id == YDContentServID).Select(Detail).ToArray(); }

        public BankLoginFields[] GetBankLoginFields(string Skey, string ContentId)
        {
            Bank bank = seed.banks.FirstOrDefault(b => b.id == ContentId);
            if (bank == null) throw Refuse("Unknown bank.");
            return bank.loginFields.Select((f, i) => new BankLoginFields { FieldName = f, FieldDisplayName = f, Fieldenname = f, FieldDataType = "text", FieldDisplayOrder = i + 1, FieldCount = bank.loginFields.Count, FieldValueMinLength = 1, FieldValueMaxLength = 50, ValueIdentifier = f }).ToArray();
        }

        public UserBank LinkBankServiceToUser(string Skey, string UserGuid, string ContentServiceId, BankLoginFields[] BnkLngFlds)
        {
            Guid user = User(UserGuid);
            Bank bank = seed.banks.FirstOrDefault(b => b.id == ContentServiceId);
            if (bank == null) throw Refuse("Unknown bank.");
            if (bank.login.Any(l => !BnkLngFlds.Any(f => f.FieldName == l.Key && f.Value == l.Value))) throw Refuse("The bank refused the login.");
            UserBank link = new UserBank { PkYodleeUserBankID = links.Count + 1, AccommodationProvider = bank.name, AccommodationProviderId = bank.id, ContentServiceId = bank.id, ContentId = Guid.NewGuid().ToString("N"), LastModified = DateTime.Now, SyncRequestId = Guid.NewGuid().ToString() };
            links[link.ContentId] = Tuple.Create(user, bank, link);
            return link;
        }

        public void UpdateContentServiceCredentials(string Skey, string UserGuid, string ContentServiceId, string ContentId, BankLoginFields[] BnkLngFlds)
        {
            Tuple<Guid, Bank, UserBank> link = Link(UserGuid, ContentId);
            if (link.Item2.login.Any(l => !BnkLngFlds.Any(f => f.FieldName == l.Key && f.Value == l.Value))) throw Refuse("The bank refused the login.");
            link.Item3.LastModified = DateTime.Now;
        }

        public string UnLinkBankFromUser(string Skey, string userGuid, string ContentId)
        {
            Link(userGuid, ContentId);
            links.Remove(ContentId);
            return "Unlinked";
        }

        public void UnRegisterUser(string Skey, string UserGuid)
        {
            Guid user = User(UserGuid);
            foreach (string contentId in links.Where(l => l.Value.Item1 == user).Select(l => l.Key).ToList()) links.Remove(contentId);
            users.Remove(user);
        }

        public UserBank[] GetUserBanks(string Skey, string UserGuid)
        {
            Guid user = User(UserGuid);
            return links.Values.Where(l => l.Item1 == user).Select(l => l.Item3).ToArray();
        }

        public LinkedUserBankAccount[] GetUserBankAccounts(string Skey, string UserGuid, string ContentID, bool UnLinkedOnly)
        {
            Tuple<Guid, Bank, UserBank> link = Link(UserGuid, ContentID);
            return link.Item2.accounts.Select(a => Account(ContentID, a)).Where(a => !UnLinkedOnly || a.CashBookAccNum == null).ToArray();
        }

        public void UpdateBankAccount_ToCashBookStatus(string Skey, string UserGuid, string BankAccGuid, string CashBookAccNum, DateTime FromDateTrans)
        {
            Tuple<string, FeedAccount> found = FindAccount(UserGuid, BankAccGuid);
            LinkedUserBankAccount account = Account(found.Item1, found.Item2);
            account.CashBookAccNum = short.Parse(CashBookAccNum);
            account.CashBookAccGuid = Guid.NewGuid().ToString();
            account.ImportLastLinkDT = FromDateTrans;
        }

        public void UnlinkCashBookFromBankAccount(string Skey, string UserGuid, string BankAccGuid, string CashBook)
        {
            Tuple<string, FeedAccount> found = FindAccount(UserGuid, BankAccGuid);
            LinkedUserBankAccount account = Account(found.Item1, found.Item2);
            account.CashBookAccNum = null;
            account.CashBookAccGuid = null;
        }

        public RefreshResponse RefreshLinkedItem(string Skey, string UserGuid, string ContentID, RefreshDataContainer RefreshContainer)
        {
            Tuple<Guid, Bank, UserBank> link = Link(UserGuid, ContentID);
            link.Item3.LastModified = DateTime.Now;
            return new RefreshResponse { RefreshRequestStatus = new RefreshRequestStatus { ReqStatus = 1, UserRequestGuid = Guid.NewGuid().ToString(), ResultMessage = "Refreshed " + link.Item2.name } };
        }

        public LinkedUserBankAccount[] RefreshBankAccountsFromLinkedService(string Skey, string UserGuid, string ContentID, out RefreshStatusInfo refreshStatusInfo)
        {
            LinkedUserBankAccount[] result = GetUserBankAccounts(Skey, UserGuid, ContentID, false);
            foreach (LinkedUserBankAccount a in result) a.LinkLastUpdated = DateTime.Now;
            refreshStatusInfo = new RefreshStatusInfo { Success = true, StatusCode = 0, StatusMessage = "Refreshed", RefreshStatusCode = 0, RefreshAdditionalStatus = "", UserRequestGuid = Guid.NewGuid().ToString(), RefreshMoreRecordsInfo = new RefreshMoreRecordsInfo() };
            return result;
        }

        /// <summary>
        /// A feed request of the account's transactions from the date (all without one); it is
        /// complete at once.
        /// </summary>
        public FeedRequestInfo InsertNewBankRequestFeed(string Skey, string UserGuid, string BankAccGuid, DateTime? FromDateTrans, out RefreshStatusInfo refreshStatusInfo)
        {
            Tuple<string, FeedAccount> found = FindAccount(UserGuid, BankAccGuid);
            BankTransactions[] transactions = found.Item2.transactions.Where(t => FromDateTrans == null || t.date >= FromDateTrans).Select((t, i) => new BankTransactions { uniqueID = i + 1, description = t.description, amount = t.amount, transDate = t.date, dtStamp = DateTime.Now }).ToArray();
            BankFeedsRequest request = new BankFeedsRequest { FeedRequestGuid = Guid.NewGuid().ToString(), BankAccGuid = BankAccGuid, Status = 3, NoOfTransactions = transactions.Length, ReqFromDateTimeStamp = FromDateTrans, RequestEndDateTimeStamp = DateTime.Now };
            feeds[request.FeedRequestGuid] = Tuple.Create(request, transactions);
            refreshStatusInfo = new RefreshStatusInfo { Success = true, StatusMessage = "Requested", UserRequestGuid = request.FeedRequestGuid, RefreshMoreRecordsInfo = new RefreshMoreRecordsInfo() };
            return new FeedRequestInfo { Success = true, FeedRequestGuid = request.FeedRequestGuid, BankAccGuid = BankAccGuid, ImportSource = "Bank feed", ModifingUserGuid = UserGuid, NoOfTransactions = transactions.Length, ReqFromDateTimeStamp = FromDateTrans, RequestEndDateTimeStamp = request.RequestEndDateTimeStamp, Status = request.Status };
        }

        Tuple<BankFeedsRequest, BankTransactions[]> Feed(string UserGuid, string BankAccGuid, string FeedRequestGuid)
        {
            FindAccount(UserGuid, BankAccGuid);
            Tuple<BankFeedsRequest, BankTransactions[]> feed;
            if (FeedRequestGuid == null || !feeds.TryGetValue(FeedRequestGuid, out feed) || feed.Item1.BankAccGuid != BankAccGuid) throw Refuse("Unknown feed request.");
            return feed;
        }

        public BankFeedsRequest GetBankFeedRequest(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid) { return Feed(UserGuid, BankAccGuid, FeedRequestGuid).Item1; }

        /// <summary>
        /// The transactions after the time stamp (all without one), at most Limit of them.
        /// </summary>
        public BankTransactions[] GetBankFeedRequestTransactions(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid, string StartDtStamp, string Limit)
        {
            int limit;
            IEnumerable<BankTransactions> result = Feed(UserGuid, BankAccGuid, FeedRequestGuid).Item2.Where(t => string.IsNullOrEmpty(StartDtStamp) || t.transDate > DateTime.Parse(StartDtStamp));
            return (int.TryParse(Limit, out limit) ? result.Take(limit) : result).ToArray();
        }

        public DateTime GetBankFeedRequestTransactionsMinTimeStamp(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid)
        {
            BankTransactions[] transactions = Feed(UserGuid, BankAccGuid, FeedRequestGuid).Item2;
            return transactions.Length == 0 ? DateTime.MinValue : transactions.Min(t => t.transDate);
        }

        public long GetUserBankContentIDByBankAccGuid(string Skey, string UserGuid, string BankAccGuid)
        {
            return links.Keys.ToList().IndexOf(FindAccount(UserGuid, BankAccGuid).Item1) + 1;
        }

        public string GetLastError(string Skey) { return lastError; }
    }
}
