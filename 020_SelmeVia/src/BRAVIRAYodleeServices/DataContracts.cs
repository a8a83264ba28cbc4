namespace SelmeVia.BRAVIRAYodleeServices
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The user that the bank feeds service registers (RegisterUpdateYodleeUser).
    /// </summary>
    [DataContract(Name = "UserInfoWCF")]
    public class UserInfoWCF
    {
        [DataMember] public string AccountID { get; set; }
        [DataMember] public int ProductID { get; set; }
        [DataMember] public string Email { get; set; }
    }

    /// <summary>
    /// A bank that the service can link; YDContentServID is its content service id.
    /// </summary>
    [DataContract(Name = "BankDetail")]
    public class BankDetail
    {
        [DataMember] public string YDContentServID { get; set; }
        [DataMember] public string AccommodationProvider { get; set; }
        [DataMember] public string Country { get; set; }
        [DataMember] public int NoOfLinkedAccounts { get; set; }
    }

    /// <summary>
    /// One field of a bank's login form; Value carries what the user typed.
    /// </summary>
    [DataContract(Name = "BankLoginFields")]
    public class BankLoginFields
    {
        [DataMember] public string Fieldenname { get; set; }
        [DataMember] public int FieldCount { get; set; }
        [DataMember] public string FieldDataType { get; set; }
        [DataMember] public string FieldDisplayName { get; set; }
        [DataMember] public int FieldDisplayOrder { get; set; }
        [DataMember] public string FieldName { get; set; }
        [DataMember] public int FieldValueMaxLength { get; set; }
        [DataMember] public int FieldValueMinLength { get; set; }
        [DataMember] public string ValueIdentifier { get; set; }
        [DataMember] public string Value { get; set; }
    }

    /// <summary>
    /// A bank linked to a user; ContentId names the link.
    /// </summary>
    [DataContract(Name = "UserBank")]
    public class UserBank
    {
        [DataMember] public int PkYodleeUserBankID { get; set; }
        [DataMember] public string AccommodationProvider { get; set; }
        [DataMember] public string AccommodationProviderId { get; set; }
        [DataMember] public bool CashSync { get; set; }
        [DataMember] public string ContentServiceId { get; set; }
        [DataMember] public string ContentId { get; set; }
        [DataMember] public string AccessTokenFailedMsg { get; set; }
        [DataMember] public DateTime LastModified { get; set; }
        [DataMember] public string SyncRequestId { get; set; }
    }

    /// <summary>
    /// A bank account of a linked bank; CashBookAccNum is the cash book it feeds, if any. The two
    /// table numbers are the service's.
    /// </summary>
    [DataContract(Name = "LinkedUserBankAccount")]
    public class LinkedUserBankAccount
    {
        [DataMember] public string BankAccGuid { get; set; }
        [DataMember] public string accountNumber { get; set; }
        [DataMember] public string caption { get; set; }
        [DataMember] public double balance { get; set; }
        [DataMember] public string CashBookAccGuid { get; set; }
        [DataMember] public short? CashBookAccNum { get; set; }
        [DataMember] public DateTime? ImportLastLinkDT { get; set; }
        [DataMember] public DateTime? LinkLastUpdated { get; set; }
        [DataMember] public string ImportStatus { get; set; }
        [DataMember] public int YBankAccountTable { get; set; }
        [DataMember] public int YBankAccountTableStatus { get; set; }
    }

    /// <summary>
    /// A feed request of a bank account and how far it is (Status: YodleeData.RequestStatusEnum).
    /// </summary>
    [DataContract(Name = "BankFeedsRequest")]
    public class BankFeedsRequest
    {
        [DataMember] public string FeedRequestGuid { get; set; }
        [DataMember] public string BankAccGuid { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public int NoOfTransactions { get; set; }
        [DataMember] public DateTime? ReqFromDateTimeStamp { get; set; }
        [DataMember] public DateTime? RequestEndDateTimeStamp { get; set; }
    }

    /// <summary>
    /// A transaction of a feed request.
    /// </summary>
    [DataContract(Name = "BankTransactions")]
    public class BankTransactions
    {
        [DataMember] public long uniqueID { get; set; }
        [DataMember] public string description { get; set; }
        [DataMember] public double amount { get; set; }
        [DataMember] public DateTime transDate { get; set; }
        [DataMember] public DateTime dtStamp { get; set; }
    }

    [DataContract(Name = "RefreshResponse")]
    public class RefreshResponse
    {
        [DataMember] public RefreshRequestStatus RefreshRequestStatus { get; set; }
    }

    /// <summary>
    /// The state of a refresh request.
    /// </summary>
    [DataContract(Name = "RefreshRequestStatus")]
    public class RefreshRequestStatus
    {
        [DataMember] public int ReqStatus { get; set; }
        [DataMember] public string UserRequestGuid { get; set; }
        [DataMember] public string ResultMessage { get; set; }
    }

    [DataContract(Name = "RefreshDataContainer")]
    public class RefreshDataContainer
    {
    }

    /// <summary>
    /// Where a refresh that had more records than one batch goes on.
    /// </summary>
    [DataContract(Name = "RefreshMoreRecordsInfo")]
    public class RefreshMoreRecordsInfo
    {
        [DataMember] public DateTime? PreviousStartBatchDate { get; set; }
        [DataMember] public DateTime? ResendStartBatchDate { get; set; }
        [DataMember] public string ResendUserRequestGuid { get; set; }
    }

    public partial class RefreshStatusInfo
    {
        [DataMember] public int RefreshStatusCode { get; set; }
        [DataMember] public string RefreshAdditionalStatus { get; set; }
        [DataMember] public bool RefreshMoreRecordsAvail { get; set; }
        [DataMember] public string UserRequestGuid { get; set; }
        [DataMember] public RefreshMoreRecordsInfo RefreshMoreRecordsInfo { get; set; }
    }

    public partial class FeedRequestInfo
    {
        [DataMember] public string FeedRequestGuid { get; set; }
        [DataMember] public string BankAccGuid { get; set; }
        [DataMember] public string ImportSource { get; set; }
        [DataMember] public string ModifingUserGuid { get; set; }
        [DataMember] public int NoOfTransactions { get; set; }
        [DataMember] public int NoOfImportedTransactions { get; set; }
        [DataMember] public int NoOfPostedTransactions { get; set; }
        [DataMember] public DateTime? ReqFromDateTimeStamp { get; set; }
        [DataMember] public DateTime? RequestEndDateTimeStamp { get; set; }
        [DataMember] public int Status { get; set; }
    }
}
