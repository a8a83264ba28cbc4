/*
 * Declares plain data members of the Yodlee feed types: bank details, login fields, linked
 * accounts, user banks, refresh states and feed requests. The properties only hold values, and
 * nothing here validates or converts them. YLinkedUserBankAccountType and YUserBank have internal
 * setters, so only this assembly fills them, while the other types can be set by any caller.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    // The members that YodleeAPI fills from the bank feeds service's answers and the local feed
    // requests, beside those of the COM interfaces.

    public partial class YBankDetail
    {
        public string BankId { get; set; }
        public string BankName { get; set; }
        public string Country { get; set; }
        public int NoOfLinkedAccounts { get; set; }
        /// <summary>
        /// A plain DateTime reads DateTime.MinValue until set, unlike the nullable dates below,
        /// which read null.
        /// </summary>
        public DateTime LastModified { get; set; }
    }

    public partial class YBankLoginFields
    {
        public string Fieldenname { get; set; }
        public int FieldCount { get; set; }
        public string FieldDataType { get; set; }
        public string FieldDisplayName { get; set; }
        public int FieldDisplayOrder { get; set; }
        public string FieldName { get; set; }
        /// <summary>
        /// Both lengths read 0 until set, so a caller cannot tell an unset limit from a zero one.
        /// </summary>
        public int FieldValueMaxLength { get; set; }
        public int FieldValueMinLength { get; set; }
        public string ValueIdentifier { get; set; }
    }

    /// <summary>
    /// The service's number of the table that holds a linked account.
    /// </summary>
    [ComVisible(true)]
    public enum YLinkedUserBankAccountTypeYBankAccountTable
    {
    }

    /// <summary>
    /// The service's number of the state of that table's account.
    /// </summary>
    [ComVisible(true)]
    public enum YLinkedUserBankAccountTypeYBankAccountTableStatus
    {
    }

    public partial class YLinkedUserBankAccountType
    {
        /// <summary>
        /// Internal setters let COM clients and other assemblies read these values but not change
        /// them.
        /// </summary>
        public string accountNumber { get; internal set; }
        public string caption { get; internal set; }
        /// <summary>
        /// This is a double, so sums of balances can carry binary rounding.
        /// </summary>
        public double balance { get; internal set; }
        public string CashBookAccGuid { get; internal set; }
        /// <summary>
        /// Null when no value was given; test HasValue before reading Value, which throws on null.
        /// </summary>
        public DateTime? ImportLastLinkDT { get; internal set; }
        public DateTime? LinkLastUpdated { get; internal set; }
        public string ImportStatus { get; internal set; }
        public YLinkedUserBankAccountTypeYBankAccountTable YBankAccountTable { get; internal set; }
        public YLinkedUserBankAccountTypeYBankAccountTableStatus YBankAccountTableStatus { get; internal set; }
    }

    public partial class YUserBank
    {
        public int PkYodleeUserBankID { get; internal set; }
        public string AccommodationProvider { get; internal set; }
        public string AccommodationProviderId { get; internal set; }
        public bool CashSync { get; internal set; }
        public string ContentServiceId { get; internal set; }
        public string ContentId { get; internal set; }
        public string AccessTokenFailedMsg { get; internal set; }
        /// <summary>
        /// Plain DateTime again, so it is MinValue, not null, when unset.
        /// </summary>
        public DateTime LastModified { get; internal set; }
        public string ModifingUserGuid { get; internal set; }
        public string SyncRequestId { get; internal set; }
    }

    /// <summary>
    /// The state of a refresh request.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class YRefreshResponseRefreshRequestStatus
    {
        /// <summary>
        /// AutoDual exposes these properties to COM through a class interface whose layout follows
        /// member order, so adding or reordering members changes what early-bound clients see.
        /// </summary>
        public int ReqStatus { get; set; }
        public string UserRequestGuid { get; set; }
        public string ResultMessage { get; set; }
    }

    public partial class YRefreshResponse
    {
        /// <summary>
        /// This is a reference type, null until a caller sets it.
        /// </summary>
        public YRefreshResponseRefreshRequestStatus RefreshRequestStatus { get; set; }
    }

    /// <summary>
    /// Where a refresh that had more records than one batch goes on.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class YRefreshMoreRecordsInfo
    {
        public DateTime? PreviousStartBatchDate { get; set; }
        public DateTime? ResendStartBatchDate { get; set; }
        public string ResendUserRequestGuid { get; set; }
    }

    public partial class YRefreshStatusInfo
    {
        public int RefreshStatusCode { get; set; }
        public string RefreshAdditionalStatus { get; set; }
        public bool RefreshMoreRecordsAvail { get; set; }
        public string UserRequestGuid { get; set; }
        /// <summary>
        /// Null until set; it is a separate property from the RefreshMoreRecordsAvail flag, so each
        /// must be set on its own.
        /// </summary>
        public YRefreshMoreRecordsInfo RefreshMoreRecordsInfo { get; set; }
    }

    public partial class YFeedRequestInfo
    {
        /// <summary>
        /// YFeedRequestInfo repeats every member YodleeFeedsRequest declares here and adds
        /// BankAccGuid; nothing here maps one to the other, so a copy between them must name each
        /// field.
        /// </summary>
        public string FeedRequestGuid { get; set; }
        public string BankAccGuid { get; set; }
        public string ImportSource { get; set; }
        public string ModifingUserGuid { get; set; }
        public int NoOfTransactions { get; set; }
        public int NoOfImportedTransactions { get; set; }
        public int NoOfPostedTransactions { get; set; }
        public DateTime? ReqFromDateTimeStamp { get; set; }
        public DateTime? RequestEndDateTimeStamp { get; set; }
        /// <summary>
        /// Status is a bare int; no enum here names its values.
        /// </summary>
        public int Status { get; set; }
    }

    public partial class YodleeFeedsRequest
    {
        public string FeedRequestGuid { get; set; }
        public string ImportSource { get; set; }
        public string ModifingUserGuid { get; set; }
        public int NoOfTransactions { get; set; }
        public int NoOfImportedTransactions { get; set; }
        public int NoOfPostedTransactions { get; set; }
        public DateTime? ReqFromDateTimeStamp { get; set; }
        public DateTime? RequestEndDateTimeStamp { get; set; }
        public int Status { get; set; }
    }
}
