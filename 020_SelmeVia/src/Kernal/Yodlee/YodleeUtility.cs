/*
 * Client-side gateway to a WCF service for bank linking, account, refresh and feed operations. One
 * channel is created lazily and kept in a static field for all calls, and ServerKey goes as the
 * first argument of every service call. FaultExceptions are passed through GetServiceException.
 * When that returns an exception it is rethrown; when it returns null, most methods return null or
 * a default value. Bank lists and login fields are cached as JSON files under Globals.DataPathSDK.
 * Fetched accounts and successful feed requests are written locally through YodleeData.
 */
using SelmeVia.BRAVIRAYodleeServices;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Newtonsoft.Json;
using SelmeVia.Kernal.Data.EFCore;
using SelmeVia.Kernal.Data.EFCore.SQLite;
using SelmeVia.Models;
using System.IO;
using System.Security.Cryptography;

namespace SelmeVia.Kernal.Yodlee
{
    [ComVisible(false)]
    public class YodleeUtility
    {
        private static string SERVER_URL = (Globals.ServerUrlABSPath + Method_GetString.fcvAcA8akt(27506));
        private static IYodleeServices yodService;
        /// <summary>
        /// Holds the last cache file path; GetBankList and GetBankLoginFields both rebuild and
        /// overwrite it on every call.
        /// </summary>
        internal static string yodleecachepath = null;
        /// <summary>
        /// Read once from Method_GetString.fcvAcA8akt when the type initialises; it is sent with
        /// every service call and forms part of each cache file name.
        /// </summary>
        internal static readonly string ServerKey = Method_GetString.fcvAcA8akt(27566);
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IYodleeServices GetYodServices()
        {
            // Built on first use and then reused; every other method reaches the service through
            // this static channel.
            if (yodService == null)
            {
                System.ServiceModel.WSHttpBinding binding = new System.ServiceModel.WSHttpBinding();
                // Transport security is used only when the base URL starts with "https:"; any
                // other scheme gets no security.
                binding.Security.Mode = Globals.ServerUrlABSPath.StartsWith(Uri.UriSchemeHttps + ":") ? System.ServiceModel.SecurityMode.Transport : System.ServiceModel.SecurityMode.None;
                // int.MaxValue replaces WCF's default limit of 65,536 bytes so large bank lists
                // and transaction arrays can be received.
                binding.MaxReceivedMessageSize = int.MaxValue;
                binding.MaxBufferPoolSize = int.MaxValue;
                System.ServiceModel.EndpointAddress endpointAdd = new System.ServiceModel.EndpointAddress(Globals.ServerUrlABSPath + "/BRAVIRAYodleeServices.svc");


                var yodServiceClient = new YodleeServicesClient(binding, endpointAdd);
                // Only the channel is kept; the YodleeServicesClient that created it is not
                // stored.
                yodService = yodServiceClient.ChannelFactory.CreateChannel();
            }
            return yodService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Guid RegisterUpdateYodleeUser(UserInfoWCF usrInf)
        {
            try
            {
                IYodleeServices svcSoap = GetYodServices();
                return svcSoap.RegisterUpdateYodleeUser(ServerKey, usrInf);
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                // Reached only when GetServiceException returns null.
                return Guid.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BankDetail[] GetBankList(string UserGuid, string CompanyGuid)
        {
            try
            {
                // Both branches run the same cache-or-fetch steps and differ only in the file
                // suffix and country code taken from Method_GetString.fcvAcA8akt. If the file
                // exists, its JSON is returned. Otherwise the service is searched with an empty
                // name and the result is written to the file.
                if (yodleecachepath == null)
                {
                    var ServiceKey = ServerKey;
                    // Path.Combine with a single argument returns it unchanged, so the path is
                    // DataPathSDK + "_Cache_" + key + suffix.
                    yodleecachepath = Path.Combine(Globals.DataPathSDK + "_Cache_" + ServiceKey) + Method_GetString.fcvAcA8akt(27518);
                    if (!File.Exists(yodleecachepath))
                    {
                        yodService = GetYodServices();
                        var res = yodService.SearchBankOnCountryCode(ServiceKey, "", Method_GetString.fcvAcA8akt(27533));
                        var serializedResult = JsonConvert.SerializeObject(res);
                        // The false argument overwrites any earlier file; nothing in this method
                        // ever removes the file, so once written it answers every later call.
                        using (StreamWriter writer = new StreamWriter(yodleecachepath, false))
                        { writer.Write(serializedResult); }
                        return res;
                    }
                    else
                    {
                        using (StreamReader reader = new StreamReader(yodleecachepath))
                        {

                            var text = reader.ReadToEnd();
                            // A cached result of null was stored as the JSON "null" and
                            // deserialises back to null.
                            var deserializedres = JsonConvert.DeserializeObject<BankDetail[]>(text);
                            return deserializedres;
                        }


                    }
                }
                else
                {
                    var ServiceKey = ServerKey;
                    yodleecachepath = Path.Combine(Globals.DataPathSDK + "_Cache_" + ServiceKey) + Method_GetString.fcvAcA8akt(27523);
                    if (!File.Exists(yodleecachepath))
                    {
                        yodService = GetYodServices();
                        var res = yodService.SearchBankOnCountryCode(ServiceKey, "", Method_GetString.fcvAcA8akt(27592));
                        var serializedResult = JsonConvert.SerializeObject(res);
                        using (StreamWriter writer = new StreamWriter(yodleecachepath, false))
                        { writer.Write(serializedResult); }
                        return res;
                    }
                    else
                    {
                        using (StreamReader reader = new StreamReader(yodleecachepath))
                        {

                            var text = reader.ReadToEnd();
                            var deserializedres = JsonConvert.DeserializeObject<BankDetail[]>(text);
                            return deserializedres;
                        }


                    }
                }
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BankDetail[] SearchBank(string input, string CountryCode = "ZA")
        {
            try
            {
                yodService = GetYodServices();
                return yodService.SearchBankOnCountryCode(ServerKey, input, CountryCode);
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BankDetail[] SearchBankOnDB(string YDContentServID)
        {

            try
            {
                yodService = GetYodServices();
                return yodService.SearchBankOnDB(ServerKey, YDContentServID);
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BankLoginFields[] GetBankLoginFields(string ContentId)
        {
            try
            {
                // Caches the login fields per ContentId in its own file. For example, ContentId
                // "123" gives DataPathSDK + "_Cache_" + key + "_123" plus a suffix from
                // Method_GetString.fcvAcA8akt.
                if (yodleecachepath == null)
                {
                    var ServiceKey = ServerKey;
                    yodleecachepath = Path.Combine(Globals.DataPathSDK + "_Cache_" + ServiceKey + "_" + ContentId) + Method_GetString.fcvAcA8akt(27539);
                    if (!File.Exists(yodleecachepath))
                    {
                        yodService = GetYodServices();
                        var res = yodService.GetBankLoginFields(ServerKey, ContentId);
                        var serializedResult = JsonConvert.SerializeObject(res);
                        // The fetched fields are saved before being returned, so the next call for
                        // the same ContentId reads the file instead of the service.
                        using (StreamWriter writer = new StreamWriter(yodleecachepath, false))
                        { writer.Write(serializedResult); }
                        return res;
                    }
                    else
                    {
                        using (StreamReader reader = new StreamReader(yodleecachepath))
                        {

                            var text = reader.ReadToEnd();
                            var deserializedres = JsonConvert.DeserializeObject<BankLoginFields[]>(text);
                            return deserializedres;
                        }


                    }
                }
                else
                {
                    var ServiceKey = ServerKey;
                    yodleecachepath = Path.Combine(Globals.DataPathSDK + "_Cache_" + ServiceKey + "_" + ContentId) + Method_GetString.fcvAcA8akt(27531);
                    if (!File.Exists(yodleecachepath))
                    {
                        yodService = GetYodServices();
                        var res = yodService.GetBankLoginFields(ServerKey, ContentId);
                        var serializedResult = JsonConvert.SerializeObject(res);
                        using (StreamWriter writer = new StreamWriter(yodleecachepath, false))
                        { writer.Write(serializedResult); }
                        return res;
                    }
                    else
                    {
                        using (StreamReader reader = new StreamReader(yodleecachepath))
                        {

                            var text = reader.ReadToEnd();
                            var deserializedres = JsonConvert.DeserializeObject<BankLoginFields[]>(text);
                            return deserializedres;
                        }


                    }
                }
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UnLinkBankFromUser(string userGuid, string ContentId)
        {
            string Message = Method_GetString.fcvAcA8akt(27535);
            try
            {

                yodService = GetYodServices();
                yodService.UnLinkBankFromUser(ServerKey, userGuid, ContentId);
                // On success, returns the text from Method_GetString.fcvAcA8akt assigned to
                // Message above.
                return Message;
            }
            catch (FaultException ex)
            {
                // A fault always ends in a throw: the detail exception when there is one,
                // otherwise the original FaultException.
                Exception invEx = GetServiceException(ex);
                var inv = invEx as VellaLixException;
                if (inv != null)
                {
                    if (inv.ErrMsg == Method_GetString.fcvAcA8akt(26800))
                    { Message = Method_GetString.fcvAcA8akt(27537); }
                    if (inv.ErrMsg == Method_GetString.fcvAcA8akt(26767))
                    { Message = Method_GetString.fcvAcA8akt(27546); }
                    if (inv.ErrMsg == Method_GetString.fcvAcA8akt(26859))
                    { Message = Method_GetString.fcvAcA8akt(27573); }
                }
                if (invEx != null)
                    throw invEx;
                throw;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnRegisterUser(string userGuid)
        {
            try
            {
                yodService = GetYodServices();
                yodService.UnRegisterUser(ServerKey, userGuid);
            }
            catch (FaultException ex)
            {
                // UnRegisterUser never swallows a fault; it rethrows the detail or the original
                // exception.
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                {
                    throw invEx;
                }
                else
                {
                    throw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UserBank[] GetUserBanks(string UserGuid, string CompanyGuid)
        {
            
                try
                {
                    yodService = GetYodServices();
                    return yodService.GetUserBanks(ServerKey, UserGuid);
                }
                catch (FaultException ex)
                {
                    Exception invEx = GetServiceException(ex);
                    if (invEx != null)
                        throw invEx;
                    return null;
                }
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LinkedUserBankAccount[] GetUserBankAccounts(string UserGuid, string CompanyGuid, string ContentID, bool UnLinkedOnly)
        {
            try
            {
                yodService = GetYodServices();
                LinkedUserBankAccount[] accounts = yodService.GetUserBankAccounts(ServerKey, UserGuid, ContentID, UnLinkedOnly);
                // Accounts are saved locally before they are returned; an exception from the save
                // is not a FaultException, so it propagates.
                YodleeData.SaveBankAccounts(UserGuid, ContentID, accounts);
                return accounts;


            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
            }
            // Reached only when a fault yields no exception from GetServiceException.
            return null;


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBankAccount_ToCashBookStatus(string UserGuid, string BankAccGuid, string CashBookAccNum, DateTime FromDateTrans)
        {
            try
            {
                yodService = GetYodServices();
                yodService.UpdateBankAccount_ToCashBookStatus(ServerKey, UserGuid, BankAccGuid, CashBookAccNum, FromDateTrans);
            }
            catch (FaultException ex)
            {
                // For this void call, a fault without an exception ends silently.
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InsertYodleeAuditTrail(string UserGuid, string Description, string StatusID)
        {
            try
            {
                // Writes an audit row to the local SQLite context with type "yodlee" and a UTC
                // timestamp, then returns true after SaveChanges.
                SqliteDbContext DB = new SqliteDbContext();
                tblYodleeAuditTrail tbl = new tblYodleeAuditTrail();
                tbl.UserGuid = UserGuid;
                tbl.Type = "yodlee";
                tbl.CreateDate = DateTime.UtcNow;
                tbl.Description = Description;
                tbl.Status = StatusID;
                DB.tblBankAuditTrails.Add(tbl);
                DB.SaveChanges();

                return true;
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BankFeedsRequest GetBankFeedRequest(string UserGuid, string BankAccGuid, string FeedRequestGuid)
        {
            try
            {
                yodService = GetYodServices();
                BankFeedsRequest objWCFBnkFdsReq = yodService.GetBankFeedRequest(ServerKey, UserGuid, BankAccGuid, FeedRequestGuid);
                return objWCFBnkFdsReq;

            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BankTransactions[] GetBankFeedRequestTransactions(string UserGuid, string BankAccGuid, string FeedRequestGuid, string StartDtStamp, string Limit)
        {
            try
            {
                yodService = GetYodServices();
                BankTransactions[] objWCFBnkFdsReqTransactions = yodService.GetBankFeedRequestTransactions(ServerKey, UserGuid, BankAccGuid, FeedRequestGuid, StartDtStamp, Limit);
                return objWCFBnkFdsReqTransactions;

            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetBankFeedRequestTransactionsMinTimeStamp(string UserGuid, string BankAccGuid, string FeedRequestGuid)
        {
            try
            {
                yodService = GetYodServices();
                DateTime objWCFMinDate = yodService.GetBankFeedRequestTransactionsMinTimeStamp(ServerKey, UserGuid, BankAccGuid, FeedRequestGuid);
                return objWCFMinDate;

            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                // DateTime.MinValue serves as the "no date" result when a fault is swallowed.
                return DateTime.MinValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnlinkCashBookFromBankAccount(string UserGuid, string BankAccGuid, string CashBook)
        {
            try
            {
                yodService = GetYodServices();
                yodService.UnlinkCashBookFromBankAccount(ServerKey, UserGuid, BankAccGuid, CashBook);
            }
            catch (FaultException ex)
            {
                // A fault without an exception returns silently.
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RefreshResponse RefreshLinkedItem(string UserGuid, string ContentID, RefreshDataContainer refreshContainer)
        {
            try
            {
                yodService = GetYodServices();
                RefreshResponse refreshResponse = yodService.RefreshLinkedItem(ServerKey, UserGuid, ContentID, refreshContainer);
                return refreshResponse;
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LinkedUserBankAccount[] RefreshBankAccountsFromLinkedService(string UserGuid, string ContentID, out RefreshStatusInfo refreshStatusInfo)
        {

            // Pre-assigning the out value means a swallowed fault still hands the caller an empty
            // RefreshStatusInfo alongside the null result.
            refreshStatusInfo = new RefreshStatusInfo();
            try
            {
                yodService = GetYodServices();
                LinkedUserBankAccount[] lnkBAC = null;
                lnkBAC = yodService.RefreshBankAccountsFromLinkedService(ServerKey, UserGuid, ContentID, out refreshStatusInfo);
                return lnkBAC;
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UserBank LinkBankServiceToUser(string UserGuid, string CompanyGuid, string ContentServiceId, BankLoginFields[] BnkLngFlds)
        {

            try
            {
                yodService = GetYodServices();
                UserBank BLUserBnk = yodService.LinkBankServiceToUser(ServerKey, UserGuid, ContentServiceId, BnkLngFlds);

                return BLUserBnk;

            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateContentServiceCredentials(string UserGuid, string ContentServiceId, string ContentId, BankLoginFields[] BnkLngFlds)
        {

            try
            {
                yodService = GetYodServices();
                yodService.UpdateContentServiceCredentials(ServerKey, UserGuid, ContentServiceId, ContentId, BnkLngFlds);


            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FeedRequestInfo InsertNewBankRequestFeed(string UserGuid, string BankAccGuid, string FeedRequestGuid, DateTime? FromDateTrans, out RefreshStatusInfo refreshStatusInfo)
        {
            // Pre-assigned for the same reason as in RefreshBankAccountsFromLinkedService: a
            // swallowed fault still leaves an empty status object for the caller.
            refreshStatusInfo = new RefreshStatusInfo();
            try
            {
                yodService = GetYodServices();
                FeedRequestInfo feedRequestInfo = yodService.InsertNewBankRequestFeed(ServerKey, UserGuid, BankAccGuid, FromDateTrans, out refreshStatusInfo);
                // Only a non-null request with Success set is stored locally; failed requests are
                // returned without being saved.
                if (feedRequestInfo != null && feedRequestInfo.Success) YodleeData.SaveFeedRequest(UserGuid, feedRequestInfo);

                return feedRequestInfo;
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;
                return null;
            }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetUserBankContentIDByBankAccGuid(string UserGuid, string BankAccGuid)
        {
            long context = 0;
            try
            {
                yodService = GetYodServices();

                // Stays 0 when a fault yields no exception.
                context = Convert.ToInt64(yodService.GetUserBankContentIDByBankAccGuid(ServerKey, UserGuid, BankAccGuid));
            }
            catch (FaultException ex)
            {
                Exception invEx = GetServiceException(ex);
                if (invEx != null)
                    throw invEx;


            }
            return context;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Exception GetServiceException(Exception a)
        {
            // Asks the service for its last error. When it equals this literal, null is returned
            // and callers fall back to their default result. Because this call is made inside the
            // callers' catch blocks, any exception it throws replaces the original fault.
            if (GetYodServices().GetLastError(ServerKey) == "SessionId is mendatory.")
            {
                return null;
            }

            // A typed fault is unwrapped to its VellaLixException detail; any other exception is
            // returned unchanged for the caller to rethrow.
            var fault = a as FaultException<VellaLixException>;
            return fault != null ? fault.Detail : a;
        }
    }
}
