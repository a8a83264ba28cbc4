/*
 * Exposes a COM-facing facade over YodleeUtility. Each public method forwards its arguments to the
 * matching static call and copies the returned service types field by field into the Y-prefixed
 * types that COM callers see. Bank search, linking, refresh and feed requests go to the remote
 * service. GetUserBankContentIDByBankAccGuid, the feed-request readers and the transaction counts
 * read the local database instead. Faults reach callers either as exceptions from YodleeUtility or
 * as null results, and several methods also turn empty arrays into null.
 */
using Newtonsoft.Json;
using SelmeVia.BRAVIRAYodleeServices;
using SelmeVia.Kernal.Data.EFCore;
using SelmeVia.Kernal.Data.EFCore.SQLite;
using tblYodleeFeedsRequest = SelmeVia.Kernal.Data.EFCore.SQLite.tblYodleeFeedsRequest;
using SelmeVia.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients bind only through IYodleeAPI, so a new public
    /// method is not reachable from COM until it is added to that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class YodleeAPI : IYodleeAPI
    {

        public string SecKey { get; set; }

        public string RegisterUpdateYodleeUser(string AccountID, int ProductID, string Email)
        {
            Debug.Print(new StackTrace().GetFrame(0).GetMethod().ReflectedType.Namespace + ":" + new StackTrace().GetFrame(0).GetMethod().Name);
            // The anonymous object uses upper-case property names; after the JSON round trip
            // below, Json.NET's case-insensitive matching fills any UserInfoWCF properties with
            // the same names in other casing.
            var repecction = new
            {
                ACCOUNTID = AccountID,
                PRODUCTID = ProductID,
                EMAIL = Email
            };
            string strResult = Newtonsoft.Json.JsonConvert.SerializeObject(repecction);
            // Serialising and deserialising converts the anonymous object into the service's
            // UserInfoWCF type without referencing that type's constructor or setters here.
            var WCFyodleeInfo = YodleeUtility.RegisterUpdateYodleeUser(Newtonsoft.Json.JsonConvert.DeserializeObject<UserInfoWCF>(strResult));
            // Returns the Guid in its default hyphenated text form; a fault that YodleeUtility
            // swallows yields the text of Guid.Empty.
            return WCFyodleeInfo.ToString();


        }

        /// <summary>
        /// Searches with YodleeUtility's default country code "ZA".
        /// </summary>
        public YBankDetail[] SearchBank(string SearchName)
        {
            return ToBankDetails(YodleeUtility.SearchBank(SearchName));
        }

        /// <summary>
        /// Same search with an explicit country code; both search methods share ToBankDetails for
        /// the mapping.
        /// </summary>
        public YBankDetail[] SearchBankByCountryCode(string SearchName, string CountryCode)
        {
            return ToBankDetails(YodleeUtility.SearchBank(SearchName, CountryCode));
        }

        /// <summary>
        /// A null result from a swallowed fault becomes an empty array, so search callers never
        /// receive null.
        /// </summary>
        static YBankDetail[] ToBankDetails(BankDetail[] banks)
        {
            // YDContentServID fills both BankId and YContentServiceID, and AccommodationProvider
            // fills both BankName and OrganizationName. LastModified is stamped with the local
            // time at mapping rather than taken from the service.
            return (banks ?? new BankDetail[0]).Select(z => new YBankDetail { BankId = z.YDContentServID, YContentServiceID = z.YDContentServID, BankName = z.AccommodationProvider, OrganizationName = z.AccommodationProvider, Country = z.Country, NoOfLinkedAccounts = z.NoOfLinkedAccounts, LastModified = DateTime.Now }).ToArray();
        }

        public YBankDetail[] GetBankList(string UserGuid, string CompanyGuid)
        {
            var bankList = YodleeUtility.GetBankList(UserGuid, CompanyGuid);

            // This mapping sets fewer fields than ToBankDetails: YContentServiceID and
            // OrganizationName keep their defaults.
            return bankList.Select(z => new YBankDetail
            {
                BankId = z.YDContentServID, // Here they get in contentServiceID
                BankName = z.AccommodationProvider,
                Country = z.Country,
                NoOfLinkedAccounts = z.NoOfLinkedAccounts,
                LastModified = DateTime.Now

            }).ToArray();
        }

        public YBankLoginFields[] GetBankLoginFields(string contentServiceId)
        {
            var bankLoginFields = YodleeUtility.GetBankLoginFields(contentServiceId);
            // ValueIdentifier is cleared to an empty string, so the caller fills in the credential
            // values before passing the array to LinkBankServiceToUser or
            // UpdateContentServiceCredentials.
            List<YBankLoginFields> loginFields = bankLoginFields.Select(x => new YBankLoginFields
            {

                Fieldenname = x.Fieldenname,
                FieldCount = x.FieldCount,
                FieldDataType = x.FieldDataType,
                FieldDisplayName = x.FieldDisplayName,
                FieldDisplayOrder = x.FieldDisplayOrder,
                FieldName = x.FieldName,
                FieldValueMaxLength = x.FieldValueMaxLength,
                FieldValueMinLength = x.FieldValueMinLength,
                ValueIdentifier = ""
            }).ToList();



            return loginFields.ToArray();
        }

        public void UnLinkBankFromUser(string UserGuid, string ContentId)
        {
            YodleeUtility.UnLinkBankFromUser(UserGuid, ContentId);
        }

        public void UnRegisterUser(string UserGuid)
        {
            YodleeUtility.UnRegisterUser(UserGuid);
        }

        /// <summary>
        /// A null and an empty service result both come back as null, so COM callers need only a
        /// null check.
        /// </summary>
        public YUserBank[] GetUserBanks(String userGuid, String CompanyGuid)
        {
            var BLUserBnk = YodleeUtility.GetUserBanks(userGuid, CompanyGuid);

            if (BLUserBnk == null)
            {
                return null;
            }
            if (BLUserBnk.Length == 0)
            {
                return null;
            }
            return BLUserBnk.Select(x => new YUserBank
            {
                AccommodationProvider = x.AccommodationProvider,
                AccommodationProviderId = x.AccommodationProviderId,
                CashSync = x.CashSync,
                ContentServiceId = x.ContentServiceId,
                ContentId = x.ContentId,
                AccessTokenFailedMsg = x.AccessTokenFailedMsg,
                LastModified = x.LastModified

            }).ToArray();
        }

        public YLinkedUserBankAccountType[] GetUserBankAccounts(string UserGuid, string CompanyGuid, string ContentID, Boolean UnLinkedOnly)
        {
            LinkedUserBankAccount[] linkedUsrBnkAcc = YodleeUtility.GetUserBankAccounts(UserGuid, CompanyGuid, ContentID, UnLinkedOnly);
            // Null and empty results both return null here as well.
            if (linkedUsrBnkAcc == null)
            {
                return null;

            }
            if (linkedUsrBnkAcc.Length == 0)
            {
                return null;

            }
            // CashBookAccNum becomes text through a nullable short, so a missing value gives an
            // empty string and 12 gives "12". The two table enums are converted through their int
            // values, so the service and COM enum types must keep matching numbers.
            List<YLinkedUserBankAccountType> YLnkUsrBnkAccs = linkedUsrBnkAcc.Select(x => new YLinkedUserBankAccountType

            {
                accountNumber = x.accountNumber,
                caption = x.caption,
                balance = x.balance,
                CashBookAccGuid = x.CashBookAccGuid,
                CashBookAccNum = ((short?)x.CashBookAccNum).ToString(),
                BankAccGuid = x.BankAccGuid,
                ImportLastLinkDT = x.ImportLastLinkDT,
                LinkLastUpdated = x.LinkLastUpdated,
                ImportStatus = x.ImportStatus,
                YBankAccountTable = (YLinkedUserBankAccountTypeYBankAccountTable)(int)x.YBankAccountTable,
                YBankAccountTableStatus = (YLinkedUserBankAccountTypeYBankAccountTableStatus)(int)x.YBankAccountTableStatus

            }).ToList<YLinkedUserBankAccountType>();

            return YLnkUsrBnkAccs.ToArray();


        }

        public void UpdateBankAccount_ToCashBookStatus(string UserGuid, string BankAccGuid, short CashBookAccNum, DateTime FromTransDate)
        {
            // The short account number is sent as text; for example, 42 becomes "42".
            YodleeUtility.UpdateBankAccount_ToCashBookStatus(UserGuid, BankAccGuid, CashBookAccNum.ToString(), FromTransDate);
        }

        public void UnlinkCashBookFromBankAccount(string UserGuid, string BankAccGuid, string CashBook)
        {
            YodleeUtility.UnlinkCashBookFromBankAccount(UserGuid, BankAccGuid, CashBook);
        }

        public YRefreshResponse RefreshLinkedItem(string UserGuid, string ContentID, YRefreshDataContainer YRefreshContainer)
        {
            RefreshResponse refreshResponse = YodleeUtility.RefreshLinkedItem(UserGuid, ContentID, new RefreshDataContainer());

            // Only the three RefreshRequestStatus fields are carried across to the COM type.
            YRefreshResponse YRefresh = new YRefreshResponse
            {
                

                RefreshRequestStatus = new YRefreshResponseRefreshRequestStatus
                {
                    ReqStatus = refreshResponse.RefreshRequestStatus.ReqStatus,
                    UserRequestGuid = refreshResponse.RefreshRequestStatus.UserRequestGuid,
                    ResultMessage = refreshResponse.RefreshRequestStatus.ResultMessage

                }

            };
            return YRefresh;
        }


        /// <summary>
        /// yRefreshStatusInfo is assigned only when accounts are returned; on a null or empty
        /// result, the caller's existing value is left as it was.
        /// </summary>
        public YLinkedUserBankAccountType[] RefreshBankAccountsFromLinkedService(string UserGuid, string ContentID, ref YRefreshStatusInfo yRefreshStatusInfo)
        {
            RefreshStatusInfo refreshStatusInfo;
            LinkedUserBankAccount[] lnkBAC = YodleeUtility.RefreshBankAccountsFromLinkedService(UserGuid, ContentID, out refreshStatusInfo);
            if (lnkBAC == null)
                return null;
            if (lnkBAC.Length == 0)
                return null;
            // Unlike GetUserBankAccounts, this mapping does not set YBankAccountTable or
            // YBankAccountTableStatus, so those keep their defaults.
            List<YLinkedUserBankAccountType> YLnkUsrBnkAccs = lnkBAC.Select(x => new YLinkedUserBankAccountType

            {
                BankAccGuid = x.BankAccGuid,
                caption = x.caption,
                balance = x.balance,
                accountNumber = x.accountNumber,
                CashBookAccGuid = x.CashBookAccGuid,
                CashBookAccNum = ((short?)x.CashBookAccNum).ToString(),
                ImportLastLinkDT = x.ImportLastLinkDT,
                ImportStatus = x.ImportStatus,
                LinkLastUpdated = x.LinkLastUpdated

            }).ToList<YLinkedUserBankAccountType>();

            // RefreshMoreRecordsInfo is read without a null check, so the service is expected to
            // always fill it whenever accounts are returned.
            yRefreshStatusInfo = new YRefreshStatusInfo
            {
                RefreshAdditionalStatus = refreshStatusInfo.RefreshAdditionalStatus,
                RefreshMoreRecordsAvail = refreshStatusInfo.RefreshMoreRecordsAvail,
                RefreshStatusCode = refreshStatusInfo.RefreshStatusCode,
                UserRequestGuid = refreshStatusInfo.UserRequestGuid,
                RefreshMoreRecordsInfo = new YRefreshMoreRecordsInfo
                {
                    PreviousStartBatchDate = refreshStatusInfo.RefreshMoreRecordsInfo.PreviousStartBatchDate,
                    ResendStartBatchDate = refreshStatusInfo.RefreshMoreRecordsInfo.ResendStartBatchDate,
                    ResendUserRequestGuid = refreshStatusInfo.RefreshMoreRecordsInfo.ResendUserRequestGuid
                }

            };

            return YLnkUsrBnkAccs.ToArray();



        }

        public YUserBank LinkBankServiceToUser(string UserGuid, string CompanyGuid, string ContentServiceId, ref YBankLoginFields[] BnkLngFlds)
        {
            // The JSON round trip below converts the COM field array into the service type,
            // replacing this preallocated array with the deserialised one.
            BankLoginFields[] bankLoginFields = new BankLoginFields[BnkLngFlds.Length];
            var JsonS = JsonConvert.SerializeObject(BnkLngFlds);
            bankLoginFields = JsonConvert.DeserializeObject<BankLoginFields[]>(JsonS);
            // Copies the nine fields explicitly after the round trip, so each value matches the
            // COM input even where JSON names would not map.
            for (int j = 0; j < BnkLngFlds.Length; j++)
            {
                bankLoginFields[j].Fieldenname = BnkLngFlds[j].Fieldenname;
                bankLoginFields[j].FieldCount = BnkLngFlds[j].FieldCount;
                bankLoginFields[j].FieldDataType = BnkLngFlds[j].FieldDataType;
                bankLoginFields[j].FieldDisplayName = BnkLngFlds[j].FieldDisplayName;
                bankLoginFields[j].FieldDisplayOrder = BnkLngFlds[j].FieldDisplayOrder;
                bankLoginFields[j].FieldName = BnkLngFlds[j].FieldName;
                bankLoginFields[j].FieldValueMaxLength = BnkLngFlds[j].FieldValueMaxLength;
                bankLoginFields[j].FieldValueMinLength = BnkLngFlds[j].FieldValueMinLength;
                bankLoginFields[j].ValueIdentifier = BnkLngFlds[j].ValueIdentifier;
            }

            BRAVIRAYodleeServices.UserBank BLUserBnk = YodleeUtility.LinkBankServiceToUser(UserGuid, CompanyGuid, ContentServiceId, bankLoginFields);

            // ModifingUserGuid is set to an empty string rather than taken from the service
            // result.
            YUserBank YUserBank = new YUserBank
            {
                AccessTokenFailedMsg = BLUserBnk.AccessTokenFailedMsg,
                AccommodationProvider = BLUserBnk.AccommodationProvider,
                AccommodationProviderId = BLUserBnk.AccommodationProviderId,
                CashSync = BLUserBnk.CashSync,
                ContentId = BLUserBnk.ContentId,
                PkYodleeUserBankID = BLUserBnk.PkYodleeUserBankID,
                ContentServiceId = BLUserBnk.ContentServiceId,
                LastModified = BLUserBnk.LastModified,
                ModifingUserGuid = "",
                SyncRequestId = BLUserBnk.SyncRequestId
            };

            return YUserBank;
        }

        public void UpdateContentServiceCredentials(string UserGuid, string ContentServiceId, string ContentId, ref YBankLoginFields[] BnkLngFlds)
        {
            BRAVIRAYodleeServices.BankLoginFields[] bankLoginFields = new BRAVIRAYodleeServices.BankLoginFields[BnkLngFlds.Length];
            var JsonS = JsonConvert.SerializeObject(BnkLngFlds);
            // Only the JSON round trip converts the fields here; there is no explicit copy loop as
            // in LinkBankServiceToUser.
            bankLoginFields = JsonConvert.DeserializeObject<BRAVIRAYodleeServices.BankLoginFields[]>(JsonS);

            YodleeUtility.UpdateContentServiceCredentials(UserGuid, ContentServiceId, ContentId, bankLoginFields);
        }

        public YFeedRequestInfo InsertNewBankRequestFeed(string UserGuid, string BankAccGuid, ref YRefreshStatusInfo yRefreshStatusInfo)
        {
            // Passes no start date, unlike InsertNewForcedBankRequestFeed.
            return InsertBankRequestFeed(UserGuid, BankAccGuid, null, ref yRefreshStatusInfo);
        }

        public YFeedRequestInfo InsertNewForcedBankRequestFeed(string UserGuid, string BankAccGuid, DateTime TransStartDate, ref YRefreshStatusInfo yRefreshStatusInfo)
        {
            // The forced variant passes TransStartDate as the start date for transactions.
            return InsertBankRequestFeed(UserGuid, BankAccGuid, TransStartDate, ref yRefreshStatusInfo);
        }

        private YFeedRequestInfo InsertBankRequestFeed(string UserGuid, string BankAccGuid, DateTime? FromTransDate, ref YRefreshStatusInfo yRefreshStatusInfo)
        {
            BRAVIRAYodleeServices.RefreshStatusInfo refreshStatusInfo;
            // No FeedRequestGuid is passed, so the service is asked for a new feed request for the
            // account.
            BRAVIRAYodleeServices.FeedRequestInfo feedRequestInfo = YodleeUtility.InsertNewBankRequestFeed(UserGuid, BankAccGuid, null, FromTransDate, out refreshStatusInfo);

            // yRefreshStatusInfo is always replaced here, but UserRequestGuid is not copied and
            // stays at its default.
            yRefreshStatusInfo = new YRefreshStatusInfo();
            yRefreshStatusInfo.RefreshStatusCode = refreshStatusInfo.RefreshStatusCode;
            yRefreshStatusInfo.RefreshAdditionalStatus = refreshStatusInfo.RefreshAdditionalStatus;
            yRefreshStatusInfo.RefreshMoreRecordsInfo = new YRefreshMoreRecordsInfo
            {
                PreviousStartBatchDate = refreshStatusInfo.RefreshMoreRecordsInfo.PreviousStartBatchDate,
                ResendStartBatchDate = refreshStatusInfo.RefreshMoreRecordsInfo.ResendStartBatchDate,
                ResendUserRequestGuid = refreshStatusInfo.RefreshMoreRecordsInfo.ResendUserRequestGuid
            };

            yRefreshStatusInfo.RefreshMoreRecordsAvail = refreshStatusInfo.RefreshMoreRecordsAvail;

            // Copies the ten feed-request fields; a null feedRequestInfo from a swallowed fault
            // would fail at this point with a NullReferenceException.
            YFeedRequestInfo YFdReqInfo = new YFeedRequestInfo
            {
                BankAccGuid = feedRequestInfo.BankAccGuid,
                FeedRequestGuid = feedRequestInfo.FeedRequestGuid,
                ImportSource = feedRequestInfo.ImportSource,
                ModifingUserGuid = feedRequestInfo.ModifingUserGuid,
                NoOfImportedTransactions = feedRequestInfo.NoOfImportedTransactions,
                NoOfPostedTransactions = feedRequestInfo.NoOfPostedTransactions,
                NoOfTransactions = feedRequestInfo.NoOfTransactions,
                ReqFromDateTimeStamp = feedRequestInfo.ReqFromDateTimeStamp,
                RequestEndDateTimeStamp = feedRequestInfo.RequestEndDateTimeStamp,
                Status = feedRequestInfo.Status
            };


            return YFdReqInfo;

        }

        /// <summary>
        /// Reads the local SQLite context rather than the remote service.
        /// </summary>
        public string GetUserBankContentIDByBankAccGuid(string userGuid, string bankAccGuid)
        {
            SqliteDbContext DB = new SqliteDbContext();
            var BankAccountLinks = DB.tblYodleeBankAccounts.Where(x => x.BankAccGuid == bankAccGuid && x.UserGuid == userGuid).ToList();
            string ContentID = "";
            // A ContentId is returned only when exactly one link matches; zero or several matches
            // give an empty string.
            if (BankAccountLinks.Count == 1)
            {
                ContentID = BankAccountLinks[0].ContentId;
            }
            return ContentID;
        }

        public YodleeFeedsRequest[] GetFeedRequests(string userGuid, string bankAccGuid)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            // Keeps only rows where both BankAccGuid and UserGuid are equal to the arguments,
            // combined with a logical and.
            IList<tblYodleeFeedsRequest> lstFeedReq = _db.tblYodleeFeedsRequest.Where_Operator(x => x.BankAccGuid, x => x.UserGuid, Logical_Operator.and, Comparison_Operator.Equal, Comparison_Operator.Equal, bankAccGuid, userGuid).list();
            return lstFeedReq.Select(tblYBF => new YodleeFeedsRequest
            {

                BankAccGuid = tblYBF.BankAccGuid,
                FeedRequestGuid = tblYBF.FeedRequestGuid,
                ImportSource = tblYBF.ImportSource,
                ModifingUserGuid = tblYBF.ModifingUserGuid,
                NoOfImportedTransactions = tblYBF.NoOfImportedTransactions,
                NoOfPostedTransactions = tblYBF.NoOfPostedTransactions,
                NoOfTransactions = tblYBF.NoOfTransactions,
                ReqFromDateTimeStamp = tblYBF.ReqFromDateTimeStamp,
                RequestEndDateTimeStamp = tblYBF.RequestEndDateTimeStamp,
                Status = tblYBF.Status
            }).ToArray();
        }

        /// <summary>
        /// Returns the newest RecordsPerAccount feed requests per bank account. For example, with
        /// RecordsPerAccount 2 and account A having rows ending at times 3, 2 and 1, only the rows
        /// ending at 3 and 2 are kept.
        /// </summary>
        public YodleeFeedsRequest[] GetFeedRequestsForUser(string userGuid, short RecordsPerAccount)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            IList<tblYodleeFeedsRequest> lstFeedReq = _db.tblYodleeFeedsRequest.Where(x => x.UserGuid == userGuid).list();

            IList<tblYodleeFeedsRequest> lstFeedReqL = new List<tblYodleeFeedsRequest>();
            // Sorting newest first lets the loop below keep the most recent rows for each account.
            lstFeedReq = lstFeedReq.OrderByDescending(x => x.RequestEndDateTimeStamp).ToList<tblYodleeFeedsRequest>();

            foreach (tblYodleeFeedsRequest rec in lstFeedReq)
            {

                // The first row of each account is added before any count check, so at least one
                // row per account is returned even when RecordsPerAccount is 0 or negative.
                if (!lstFeedReqL.Select(s => s.BankAccGuid).Contains(rec.BankAccGuid))
                { lstFeedReqL.Add(rec); }
                else
                {
                    if (lstFeedReqL.Where(w => w.BankAccGuid == rec.BankAccGuid).Count() < RecordsPerAccount)
                    {
                        lstFeedReqL.Add(rec);

                    }

                }
            }

            return lstFeedReqL.Select(tblYBF => new YodleeFeedsRequest
            {

                BankAccGuid = tblYBF.BankAccGuid,
                FeedRequestGuid = tblYBF.FeedRequestGuid,
                ImportSource = tblYBF.ImportSource,
                ModifingUserGuid = tblYBF.ModifingUserGuid,
                NoOfImportedTransactions = tblYBF.NoOfImportedTransactions,
                NoOfPostedTransactions = tblYBF.NoOfPostedTransactions,
                NoOfTransactions = tblYBF.NoOfTransactions,
                ReqFromDateTimeStamp = tblYBF.ReqFromDateTimeStamp,
                RequestEndDateTimeStamp = tblYBF.RequestEndDateTimeStamp,
                Status = tblYBF.Status
            }).ToArray();
        }

        public int GetBankTransactionCount(string userGuid, string bankAccGuid)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            // Fetches the rows that match both user and account through list() and counts them in
            // memory.
            var BankAccountLinks = _db.tblYodleeBankTransactions.Where_Operator(x => x.UserGuid, x => x.BankAccGuid, Logical_Operator.and, Comparison_Operator.Equal, Comparison_Operator.Equal, userGuid, bankAccGuid).list().Count();
            return BankAccountLinks;
        }

        public YodleeFeedsRequest GetBankMangerNotImportedFeedRequest(string userGuid, string bankAccGuid)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            // Picks the feed request with the latest RequestEndDateTimeStamp for the given bank
            // account.
            IList<tblYodleeFeedsRequest> tblYBF = _db.tblYodleeFeedsRequest.Where(x => x.BankAccGuid == bankAccGuid).OrderByDescending(x => x.RequestEndDateTimeStamp).list();
            tblYodleeFeedsRequest tblF = (tblYBF.Count == 0) ? null : tblYBF.FirstOrDefault();

            YodleeFeedsRequest tblHR = null;
            if (tblF != null)
            {
                // ToHistory converts the table row to the returned type; null is returned when the
                // account has no feed requests.
                tblHR = tblF.ToHistory();
            }
            return tblHR;
        }

        public int GetBankMangerTransactionCount(string userGuid, string bankAccGuid)
        {
            dbCSSDK _db = new dbCSSDK(Globals.LocalDBpath);
            // Same query and count as GetBankTransactionCount.
            var BankAccountLinks = _db.tblYodleeBankTransactions.Where_Operator(x => x.UserGuid, x => x.BankAccGuid, Logical_Operator.and, Comparison_Operator.Equal, Comparison_Operator.Equal, userGuid, bankAccGuid).list().Count();
            return BankAccountLinks;
        }
    }
}
