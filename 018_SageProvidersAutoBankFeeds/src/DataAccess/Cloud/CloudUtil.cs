/*
 * Wraps the shared client singleton (Client.Instance) for one setup. The constructor points it at
 * the server endpoints, the key storage, the signing key and a silent logger. Later calls then
 * read or change the organisation, company, bank account and transactions named by CurSetup. Data
 * calls go through CallApiFunction, which on an HTTP 401 refreshes the signing key through
 * RefreshKey and retries. SetNewToken keeps the current token in step in three places: the custom
 * key storage, the client's signing key and CurSetup.Token. Token changes that the caller should
 * store are reported through CloudApiTokenChanged, and SetupBankAccount runs the setup wizard for
 * whichever level GetSetupMode finds missing.
 */
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;
using System;
using System.Collections.Generic;
using System.Linq;

using Sage.BankingCloud.Common.BusinessLogic;
using Sage.BankingCloud.Common.UI;
using Sage.BankingCloud.Common.UI.SetupAccount;
using Sage.BankingCloud.Client;
using Sage.BankingCloud.Client.Interfaces;
using Sage.BankingCloud.Client.Models;
using Sage.Providers.AutoBankFeeds.Models.DTO.Errors;
using Sage.Providers.AutoBankFeeds.DataAccess.Errors;

namespace Sage.Providers.AutoBankFeeds.DataAccess.Cloud
{
    public class CloudUtil
    {
        /// <summary>
        /// Settings object taken from DefaultSettings; the constructor also attaches the manual
        /// key-refresh callback and the logger to it, and it is passed to every setup UI call.
        /// </summary>
        private DefaultAppInfo _appinfo = null;

        /// <summary>
        /// Organisation ID captured once in the constructor and used when forwarding storage-raised
        /// token changes; SetNewCloudSetup does not update it, unlike CurSetup.
        /// </summary>
        private string CurOrganisationID = null;

        public SetupMode CurSetupMode { get; set; }

        /// <summary>
        /// Setup whose IDs and token drive every public call; SetNewToken writes the token back
        /// into its Token property, so it must be non-null before any token change.
        /// </summary>
        public CloudSetup CurSetup { get; set; }

        public DefaultAppInfo CurrrentAppInfo
        {
            get { return _appinfo; }
        }

        /// <summary>
        /// Read by BuildAuthDetails for both base addresses, so it must be set before the first
        /// BuildAuthDetails call.
        /// </summary>
        public Server ServerDetails { get; set; }

        /// <summary>
        /// Raised with an organisation ID and the new token, both when the client writes a key
        /// through storage with events on and when ReissueToken obtains a key after a 401.
        /// </summary>
        public delegate void CloudApiTokenChange(string OrganisationID, string newToken);
        public event CloudApiTokenChange CloudApiTokenChanged;

        /// <summary>
        /// Holds one description for each BankAccountStatus value, so GetTransactions can look up
        /// any status that parsed without a missing-key error.
        /// </summary>
        private Dictionary<BankAccountStatus, string> DicAccStatusDesc = new List<KeyValuePair<BankAccountStatus, string>>
            {
                {new KeyValuePair<BankAccountStatus, string> (BankAccountStatus.pending, "Sorry, you cannot download transactions for this account yet. Once your bank/aggregator has authorised your application you can start downloading your bank transactions.")},
                {new KeyValuePair<BankAccountStatus, string> (BankAccountStatus.active, "Bank Account is currently receiving transaction feeds.")},
                {new KeyValuePair<BankAccountStatus, string> (BankAccountStatus.authRequired,"Bank Account requires user authentication.")},
                {new KeyValuePair<BankAccountStatus, string> (BankAccountStatus.verifyingAuth,"Bank Account is currently being user authenticated.")},
                {new KeyValuePair<BankAccountStatus, string> (BankAccountStatus.cancelled,"Bank Account been has cancelled but not yet deleted from the database.")},
                {new KeyValuePair<BankAccountStatus, string> (BankAccountStatus.invalid,"Bank Account clientAuthorisationToken does not match bankAuthorisationToken.")}
            }.ToDictionary(key => key.Key, value => value.Value);

        // Override storage class with event driven version that exposes method to suspend ApiTokenChanged events!
        private CustomDefaultKeyStorage _defaultKeyStorageAPI = new CustomDefaultKeyStorage();

        /// <summary>
        /// Names must match the API's status strings exactly, because GetTransactions maps them
        /// with the case-sensitive Enum.Parse.
        /// </summary>
        public enum BankAccountStatus
        {
            pending,
            active,
            authRequired,
            verifyingAuth,
            cancelled,
            invalid
        }

        /// <summary>
        /// Which level of the hierarchy still has to be created, derived by GetSetupMode from which
        /// IDs in the setup are filled in.
        /// </summary>
        public enum SetupMode
        {
            Unknown = 0,
            CreateNewOrganisation = 1,
            CreateNewCompany = 2,
            CreateNewBankAccount = 3,
            ProcessBankAccount = 4
        }

        public CloudUtil(CloudSetup setup, Server server, DefaultSettings settings)
        {
            // Sets the allowed TLS versions for the whole process, not only for this client,
            // before any request is made.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 |
                                                   System.Net.SecurityProtocolType.Tls12;

            _appinfo = settings.DefaultAppInfo;
            CurOrganisationID = setup.OrganisationID;
            // Must be assigned before BuildAuthDetails below, which reads the server URLs from it.
            ServerDetails = server;

            // Subscribed before any event-raising write, so keys the client writes into storage
            // are synced and forwarded.
            _defaultKeyStorageAPI.ApiTokenChanged += _defaultKeyStorageAPI_ApiTokenChanged;

            // Now we set the Token for the current company!
            var auth = BuildAuthDetails(setup);
            // BuildAuthDetails has already stored setup.Token silently; events stay off while the
            // client is wired to this storage and given its key. Storage starts with events off,
            // so this ResumeEvents is what first turns them on.
            _defaultKeyStorageAPI.SuspendEvents();
            Sage.BankingCloud.Client.Client.Instance.SetKeyStorage(_defaultKeyStorageAPI);

            // Setup Server Endpoints
            Sage.BankingCloud.Client.Client.Instance.Api.SetPreviewAction(PreviewHandler);
            Sage.BankingCloud.Client.Client.Instance.Api.SetBankingCloudAPIBaseAddress(auth.APIEndpoint);
            Sage.BankingCloud.Client.Client.Instance.Api.SetTokenServiceAPIBaseAddress(auth.APITokenServiceEndpoint);
            Sage.BankingCloud.Client.Client.Instance.Api.SetProductHeader(auth.ProductID);
            Sage.BankingCloud.Client.Client.Instance.Api.SetProviderHeader(auth.ProviderHeader);

            Sage.BankingCloud.Client.Client.Instance.Api.SetAPISigningKey(auth.SigningKey.ReadKey());
            _defaultKeyStorageAPI.ResumeEvents();

            CurSetup = setup;
            // Lets the setup UI trigger RefreshKey for CurSetup, which is why CurSetup is assigned
            // just before.
            _appinfo.DoManualKeyRefresh = DoManualKeyRefresh;

            // An Unknown mode is not rejected here; only SetNewCloudSetup and SetupBankAccount
            // throw on it.
            CurSetupMode = GetSetupMode(setup);

            // One logger instance serves both the client and the app info, and it discards every
            // message.
            CustomDefaultLogger inLogger = new CustomDefaultLogger();
            Sage.BankingCloud.Client.Client.Instance.SetLogger(inLogger);
            _appinfo.Logger = inLogger;
        }

        /// <summary>
        /// The refreshed key returned by RefreshKey is discarded; it takes effect through the
        /// SetNewToken call inside RefreshKey.
        /// </summary>
        public void DoManualKeyRefresh()
        {
            RefreshKey(this.CurSetup, null);
        }


        /// <summary>
        /// Runs when storage's WriteKey is called with events on. SetNewToken suspends events
        /// around its own WriteKey, which stops this handler from triggering itself again; the
        /// change is then forwarded with the constructor's organisation ID.
        /// </summary>
        private void _defaultKeyStorageAPI_ApiTokenChanged(string newToken)
        {
            this.SetNewToken(newToken);

            // Report change to the settings!
            if (this.CloudApiTokenChanged != null)
                this.CloudApiTokenChanged(CurOrganisationID, newToken);
        }

        /// <summary>
        /// Given to the client as its preview action; it leaves the preview data unchanged.
        /// </summary>
        private void PreviewHandler(ref ApiPreviewData apd)
        {
        }

        /// <summary>
        /// BuildAuthDetails first resets storage to setup.Token, and ManualSigningKeyRefresh gets
        /// that same storage as the signing key. On success the key is read back from storage and
        /// applied everywhere. Returns null when the refresh reports failure, which ReissueToken
        /// treats as no new key.
        /// </summary>
        public string RefreshKey(CloudSetup setup, string MessageInfo)
        {
            string rStr = null;

            var auth = this.BuildAuthDetails(setup);
            var cloudCrudManager = BuildCloudCrudManager(_appinfo, auth, setup);

            if (Sage.BankingCloud.Common.UI.SetupAccount.SetupAccount.ManualSigningKeyRefresh(_appinfo, cloudCrudManager, MessageInfo, auth.AdminUserID, auth.SigningKey))
            {
                rStr = auth.SigningKey.ReadKey();
                this.SetNewToken(rStr);
            }

            return rStr;
        }

        /// <summary>
        /// False when a 401 could not be cured by a new key or the API returned null; other API
        /// errors are thrown.
        /// </summary>
        public bool CheckOrganisationAccess()
        {
            var setup = this.CurSetup;
            return CallApiFunction(() =>
            {
                return Sage.BankingCloud.Client.Client.Instance.Api.GetOrganisation(setup.AdminUserID, setup.OrganisationID, null);
            }, setup) != null;
        }

        /// <summary>
        /// Returns false only when the account list could not be read. Deletion results are not
        /// checked, and an exception from one deletion stops the loop with the earlier accounts
        /// already deleted.
        /// </summary>
        public bool RemoveOrganisationBankAccounts()
        {
            var setup = this.CurSetup;
            var bAccs = CallApiFunction(() =>
            {
                return Sage.BankingCloud.Client.Client.Instance.Api.GetBankAccounts(setup.AdminUserID, setup.OrganisationID, setup.CompanyID, null);
            }, setup);

            if (bAccs == null)
                return false;

            foreach (BankAccount bAcc in bAccs.items)
            {
                CallApiFunction(() =>
                {
                    Sage.BankingCloud.Client.Client.Instance.Api.DeleteBankAccount(setup.AdminUserID, setup.OrganisationID, setup.CompanyID, bAcc.bankAccountId);
                }, setup);
            }

            return true;
        }

        /// <summary>
        /// Deletes the bank account named by CurSetup; false when a 401 could not be cured by a new
        /// key.
        /// </summary>
        public bool RemoveBankAccount()
        {
            var setup = this.CurSetup;
            return CallApiFunction(() =>
            {
                Sage.BankingCloud.Client.Client.Instance.Api.DeleteBankAccount(setup.AdminUserID, setup.OrganisationID, setup.CompanyID, setup.BankAccountID);
            }, setup);
        }

        /// <summary>
        /// Retries func after each 401 for which ReissueToken gets a new key, for as long as
        /// reissues succeed. A failed reissue gives default(T), which is null for the reference
        /// types used here. Any other error, or one without response details, is thrown as the
        /// exception processed by ErrorHelper.
        /// </summary>
        private T CallApiFunction<T>(Func<T> func, CloudSetup curSetup)
        {
            while(true)
            {
                try
                {
                    return func();
                }
                catch (Exception e)
                {
                    var denott = ErrorHelper.ProcessException(e);

                    if (denott.ResponseDetails != null)
                    {
                        if (denott.ResponseDetails.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            if (this.ReissueToken(denott, curSetup))
                                continue;
                            else
                                return default(T);
                        }
                        else
                            throw denott;
                    }
                    else
                        throw denott;
                }
            }
        }

        /// <summary>
        /// Action form of the same retry loop: true once func completes, false when a 401 could not
        /// be cured by a new key.
        /// </summary>
        private bool CallApiFunction(Action func, CloudSetup curSetup)
        {
            while (true)
            {
                try
                {
                    func();
                    return true;
                }
                catch (Exception e)
                {
                    var denott = ErrorHelper.ProcessException(e);

                    if (denott.ResponseDetails != null)
                    {
                        if (denott.ResponseDetails.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            if (this.ReissueToken(denott, curSetup))
                                continue;
                            else
                                return false;
                        }
                        else
                            throw denott;
                    }
                    else
                        throw denott;
                }
            }
        }

        /// <summary>
        /// A null or empty key from RefreshKey means failure. On success the key is applied and
        /// reported with curSetup's organisation ID, so the caller can persist it.
        /// </summary>
        private bool ReissueToken(DetailedException pe, CloudSetup curSetup)
        {
            var newKey = this.RefreshKey(curSetup, null);
            if (!string.IsNullOrEmpty(newKey))
            {
                this.SetNewToken(newKey);

                // Report change to the settings!
                if (this.CloudApiTokenChanged!=null)
                    this.CloudApiTokenChanged(curSetup.OrganisationID, newKey);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the fixed defaults when setup.CompanyDetails is null. Otherwise the company name is
        /// copied as is, and a null or empty VAT number falls back to the same literal as the
        /// default.
        /// </summary>
        private IBankCloudCrudManager BuildCloudCrudManager(DefaultAppInfo appinfo, DefaultBankCloudDetails auth, Sage.Providers.AutoBankFeeds.Models.DTO.Cloud.CloudSetup setup)
        {
            DefaultCompanyInfo companyInfo = new DefaultCompanyInfo
            {
                CompanyName = "Sage Partner Accounting Demo Company",
                StdIndustryCode = "null",
                ZipCode = "null",
                VatNumber = "null",
                UserID = "null",
                CrmID = "null"
            };

            if (setup.CompanyDetails != null)
            {
                companyInfo.CompanyName = setup.CompanyDetails.CompanyName;
                companyInfo.VatNumber = !string.IsNullOrEmpty(setup.CompanyDetails.VatNumber) ? setup.CompanyDetails.VatNumber : "null";
            }

            return new DefaultBankCloudCrudManager(auth, companyInfo);
        }

        /// <summary>
        /// Null when a 401 could not be cured by a new key.
        /// </summary>
        public BankAccount GetBankAccount()
        {
            var setup = this.CurSetup;
            var bacc = CallApiFunction(() =>
            {
                return Sage.BankingCloud.Client.Client.Instance.Api.GetBankAccount(setup.AdminUserID, setup.OrganisationID, setup.CompanyID, setup.BankAccountID, string.Empty);
            }, setup);

            return bacc;
        }

        /// <summary>
        /// Checks the account status first, then pages through the transactions into one list.
        /// Returns an empty list when the status read fails on authorisation, and the pages
        /// received so far when a later page fails the same way.
        /// </summary>
        public List<BankTransaction> GetTransactions()
        {
            string pageFormat = "?startIndex={0}&endIndex={1}";

            int pageSize = 0;
            string Query = null;
            bool NextPage = false;

            List<BankTransaction> result = new List<BankTransaction>();
            var bTransactions = new BankTransactions();
            var setup = this.CurSetup;

            // If the token cannot be reissued this is null and no transactions are returned.
            var isAuthAlwaysRequired = CallApiFunction(() =>
            {
                // Query is still null at this point, so the account is read without a query
                // string.
                return Sage.BankingCloud.Client.Client.Instance.Api.GetBankAccount(setup.AdminUserID, setup.OrganisationID, setup.CompanyID, setup.BankAccountID, Query);
            }, setup);

            if (isAuthAlwaysRequired == null)
                return result;

            // An account needing authentication opens the re-authorisation UI; its outcome is not
            // checked and the download goes ahead anyway.
            if (isAuthAlwaysRequired.status == "authRequired")
            {
                ReAuthoriseBankAccount(setup, false);
            }
            else
            {
                BankAccountStatus status = BankAccountStatus.active;
                try
                {
                    // An unrecognised status string makes Enum.Parse throw ArgumentException,
                    // which propagates to the caller.
                    status = (BankAccountStatus)Enum.Parse(typeof(BankAccountStatus), isAuthAlwaysRequired.status);
                }
                catch
                {
                    throw;
                }

                // Any status other than active stops the download: pending, for example, throws
                // its description followed by ' Please try again later.'
                if (status != BankAccountStatus.active)
                    throw new ControlException(this.DicAccStatusDesc[status] + " Please try again later.");
            }

            // Resumes after the last stored transaction: LastTransactionID 120 gives
            // '?startIndex=121'; zero or less leaves Query null, so reading starts from the
            // beginning.
            if (setup.LastTransactionID > 0)
                Query = string.Format("?startIndex={0}", setup.LastTransactionID + 1);
            do
            {
                bTransactions = CallApiFunction(() =>
                {
                    return Sage.BankingCloud.Client.Client.Instance.Api.GetTransactions(setup.AdminUserID, setup.OrganisationID, setup.CompanyID, setup.BankAccountID, Query);
                }, setup);

                if (bTransactions == null)
                    break;
                else
                {
                    BankTransactionsCollection bTrans = bTransactions.bankTransactionList;
                    // Page size is taken from the length of the first page received and reused for
                    // every later range.
                    if (pageSize == 0)
                        pageSize = bTrans.transactions.Length;

                    result.AddRange(bTrans.transactions);

                    // Requests the next range while endIndex is below total. With endIndex 50,
                    // pageSize 50 and total 120 this gives '?startIndex=51&endIndex=100', and the
                    // loop ends once a page's endIndex reaches total.
                    if (bTrans.endIndex < bTrans.total)
                    {
                        Query = string.Format(pageFormat, bTrans.endIndex + 1, bTrans.endIndex + pageSize);
                        NextPage = true;
                    }
                    else
                        NextPage = false;
                }
            } while (NextPage);

            return result;
        }

        /// <summary>
        /// License data carries the provider serial and product ID; the headers are fixed and the
        /// base addresses come from ServerDetails. Every call silently resets the shared key
        /// storage to this setup's token. SigningKey points at that same storage, so later ReadKey
        /// calls see any key written after this.
        /// </summary>
        private DefaultBankCloudDetails BuildAuthDetails(CloudSetup setup)
        {
            Dictionary<string, string> license = new Dictionary<string, string>();
            license.Add("serial", setup.ProviderSerialNo);
            license.Add("productId", setup.ProviderProductID.ToString());

            var auth = new DefaultBankCloudDetails
            {
                ProductID = "sage.za.50.accounts",
                ProviderHeader = "za.callarel",
                APIEndpoint = this.ServerDetails.BankingCloudUrl,
                APITokenServiceEndpoint = this.ServerDetails.TokenServiceUrl,
                OrgID = setup.OrganisationID,
                CompanyID = setup.CompanyID,
                AdminUserID = setup.AdminUserID,
                BankAccountID = setup.BankAccountID,
                ClientData = new Dictionary<string, string>(),
                LicenseData = license
            };

            _defaultKeyStorageAPI.WriteKeyNoEvent(setup.Token);
            auth.SigningKey = _defaultKeyStorageAPI;

            // The admin e-mail is prefilled only when an admin user ID is known.
            if (!string.IsNullOrEmpty(auth.AdminUserID))
            {
                auth.ClientData.Add("PREPOP_ADMIN_EMAIL", auth.AdminUserID);
            }

            return auth;
        }

        /// <summary>
        /// Checks the three IDs in hierarchy order. Any other combination, such as an organisation
        /// and a bank account without a company, stays Unknown.
        /// </summary>
        private SetupMode GetSetupMode(CloudSetup setup)
        {
            SetupMode rst = SetupMode.Unknown;

            if (string.IsNullOrEmpty(setup.OrganisationID) && string.IsNullOrEmpty(setup.CompanyID) && string.IsNullOrEmpty(setup.BankAccountID))
                rst = SetupMode.CreateNewOrganisation;
            else if (!string.IsNullOrEmpty(setup.OrganisationID) && string.IsNullOrEmpty(setup.CompanyID) && string.IsNullOrEmpty(setup.BankAccountID))
                rst = SetupMode.CreateNewCompany;
            else if (!string.IsNullOrEmpty(setup.OrganisationID) && !string.IsNullOrEmpty(setup.CompanyID) && string.IsNullOrEmpty(setup.BankAccountID))
                rst = SetupMode.CreateNewBankAccount;
            else if (!string.IsNullOrEmpty(setup.OrganisationID) && !string.IsNullOrEmpty(setup.CompanyID) && !string.IsNullOrEmpty(setup.BankAccountID))
                rst = SetupMode.ProcessBankAccount;

            return rst;
        }

        /// <summary>
        /// Events are suspended so WriteKey does not re-enter the change handler. ResumeEvents runs
        /// unconditionally, so events are on afterwards even if they were suspended before the
        /// call.
        /// </summary>
        public void SetNewToken(string token)
        {
            _defaultKeyStorageAPI.SuspendEvents();
            _defaultKeyStorageAPI.WriteKey(token);
            Sage.BankingCloud.Client.Client.Instance.Api.SetAPISigningKey(token);
            CurSetup.Token = token;
            _defaultKeyStorageAPI.ResumeEvents();
        }

        /// <summary>
        /// The token is applied before the mode check, so an Unknown setup still replaces CurSetup
        /// and the active token before the exception is thrown.
        /// </summary>
        public void SetNewCloudSetup(CloudSetup setup)
        {
            this.CurSetup = setup;
            this.CurSetupMode = GetSetupMode(setup);

            this.SetNewToken(setup.Token);
            if (this.CurSetupMode == SetupMode.Unknown)
            {
                throw (new Exception("Unknown setup type, please rectify CloudSetup parameters!"));
            }
        }

        /// <summary>
        /// Re-derives the mode from CurSetup and throws on Unknown. An existing bank account is
        /// returned as is. Otherwise the wizard runs, its token is applied, and the details of a
        /// newly created bank account are fetched and added.
        /// </summary>
        public CloudSetupResult SetupBankAccount()
        {
            CloudSetupResult result = new CloudSetupResult();

            var setup = this.CurSetup;

            this.CurSetupMode = this.GetSetupMode(setup);
            if (this.CurSetupMode == SetupMode.Unknown)
            {
                throw (new Exception("Unknown setup type, please rectify CloudSetup parameters!"));
            }

            // BuildAuthDetails resets storage to setup.Token, so in ProcessBankAccount mode the
            // returned Token equals setup.Token.
            DefaultBankCloudDetails bankCloudDetails = BuildAuthDetails(setup);
            IBankCloudCrudManager cloudCrudManager = BuildCloudCrudManager(_appinfo, bankCloudDetails, setup);

            // An existing bank account needs no wizard, so return its current details.
            if (this.CurSetupMode == SetupMode.ProcessBankAccount)
            {
                return new CloudSetupResult
                {
                    OrganisationID = bankCloudDetails.OrgID,
                    OrganisationCreated = false,
                    CompanyID = bankCloudDetails.CompanyID,
                    CompanyCreated = false,
                    BankAccountID = bankCloudDetails.BankAccountID,
                    BankAccountCreated = false,
                    AdminUserID = bankCloudDetails.AdminUserID,
                    Token = bankCloudDetails.SigningKey.ReadKey()
                };
            }

            // Provide WinForm Prompt Here:
            // Prompt the setup account wizard
            try
            {
                // Start Suspending Events when Webform is up to suppress events until setup returns valid values!
                if (this.CurSetupMode == SetupMode.CreateNewOrganisation)
                    _defaultKeyStorageAPI.SuspendEvents();

                // The wizard works through cloudCrudManager, which holds these details and the
                // shared key storage. The created flags below come from the manager, and the token
                // is read from storage after the wizard returns.
                SetupAccount.ShowWizard(this._appinfo, cloudCrudManager);

                result = new CloudSetupResult
                {
                    OrganisationID = bankCloudDetails.OrgID,
                    OrganisationCreated = cloudCrudManager.OrgCreated,
                    CompanyID = bankCloudDetails.CompanyID,
                    CompanyCreated = cloudCrudManager.CompanyCreated,
                    BankAccountID = bankCloudDetails.BankAccountID,
                    BankAccountCreated = cloudCrudManager.AccountCreated,
                    AdminUserID = bankCloudDetails.AdminUserID,
                    Token = bankCloudDetails.SigningKey.ReadKey()
                };
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on failure too, when result.Token is still null, and the setup's token is
                // then written back instead.
                this.SetNewToken(result.Token ?? setup.Token);
            }

            // Details are fetched only for a newly created bank account. If a 401 on the account
            // read cannot be cured, the result is returned without them; a failed bank read leaves
            // BankName null.
            if (result.BankAccountCreated)
            {
                // Lets deserialize the json in DefaultValue properly so that the date is in the correct format!!
                Newtonsoft.Json.JsonSerializerSettings iso = new Newtonsoft.Json.JsonSerializerSettings
                {
                    DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat
                };

                var account = CallApiFunction(() =>
                {
                    return Sage.BankingCloud.Client.Client.Instance.Api.GetBankAccount(setup.AdminUserID, result.OrganisationID, result.CompanyID, result.BankAccountID, string.Empty);
                }, setup);

                if (account == null)
                    return result;

                var bank = CallApiFunction(() =>
                {
                    return Sage.BankingCloud.Client.Client.Instance.Api.GetBank(account.bankId, string.Empty);
                }, setup);

                result.NewBankAccountDetails = new NewBankAccount
                {
                    AccountName = account.accountName,
                    BankAccountID = account.bankAccountId,
                    AccountIdentifier = account.accountIdentifier,
                    AccountType = account.accountType,
                    BankID = account.bankId,
                    BankName = bank?.name,
                    BranchIdentifier = account.branchIdentifier,
                    DataProvider = account.dataProvider,
                    AuthAlwaysRequired = account.authAlwaysRequired
                };
                // The date text is wrapped in quotes to make a JSON string literal, so the ISO
                // date settings can parse it into a DateTime.
                if (account.requestedStartDate != null)
                    result.NewBankAccountDetails.RequestedStartDate = Newtonsoft.Json.JsonConvert.DeserializeObject<DateTime>("\"" + account.requestedStartDate + "\"", iso);
            }

            return result;
        }

        /// <summary>
        /// Returns the outcome of the re-authorisation UI; BuildAuthDetails first resets the key
        /// storage to setup.Token.
        /// </summary>
        public bool ReAuthoriseBankAccount(CloudSetup setup, bool FullReAuthMessaging)
        {
            var auth = this.BuildAuthDetails(setup);
            var cloudCrudManager = BuildCloudCrudManager(_appinfo, auth, setup);

            return Sage.BankingCloud.Common.UI.SetupAccount.SetupAccount.IndirectReAuth(_appinfo, cloudCrudManager, FullReAuthMessaging);
        }
    }
}
