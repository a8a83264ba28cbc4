namespace SelmeVia.BRAVIRAYodleeServices {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RefreshStatusInfo", Namespace="http://schemas.datacontract.org/2004/07/YodleeServAPI.Entities")]
    [System.SerializableAttribute()]
    public partial class RefreshStatusInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChangeCredentialsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NeedsRefreshField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusDecriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChangeCredentials {
            get {
                return this.ChangeCredentialsField;
            }
            set {
                this.ChangeCredentialsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedsRefresh {
            get {
                return this.NeedsRefreshField;
            }
            set {
                this.NeedsRefreshField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StatusCode {
            get {
                return this.StatusCodeField;
            }
            set {
                this.StatusCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusDecription {
            get {
                return this.StatusDecriptionField;
            }
            set {
                this.StatusDecriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusMessage {
            get {
                return this.StatusMessageField;
            }
            set {
                this.StatusMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                this.SuccessField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FeedRequestInfo", Namespace="http://schemas.datacontract.org/2004/07/YodleeServAPI.Entities")]
    [System.SerializableAttribute()]
    public partial class FeedRequestInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RequiresMFAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SuccessField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrCode {
            get {
                return this.ErrCodeField;
            }
            set {
                this.ErrCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrDescription {
            get {
                return this.ErrDescriptionField;
            }
            set {
                this.ErrDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequiresMFA {
            get {
                return this.RequiresMFAField;
            }
            set {
                this.RequiresMFAField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                this.SuccessField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class YodleeServicesClient : System.ServiceModel.ClientBase<IYodleeServices> {
        
        public YodleeServicesClient() {
        }
        
        public YodleeServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public YodleeServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public YodleeServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public YodleeServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Guid RegisterUpdateYodleeUser(string Skey, UserInfoWCF usrInf) {
            return default(System.Guid);
        }
        
        public BankDetail[] GetBankList(string Skey, string UserGuid, string CompanyGuid) {
            return null;
        }
        
        public BankDetail[] SearchBank(string Skey, string SearchInput, string CountryISO) {
            return null;
        }
        
        public BankLoginFields[] GetBankLoginFields(string Skey, string ContentId) {
            return null;
        }
        
        public string UnLinkBankFromUser(string Skey, string userGuid, string ContentId) {
            return null;
        }
        
        public UserBank[] GetUserBanks(string Skey, string UserGuid, string CompanyGuid) {
            return null;
        }
        
        public LinkedUserBankAccount[] GetUserBankAccounts(string Skey, string UserGuid, string CompanyGuid, string ContentID, string UnLinkedOnly) {
            return null;
        }
        
        public void UpdateBankAccount_ToCashBookStatus(string Skey, string UserGuid, string BankAccGuid, string CashBookAccNum, string FromDateTrans) {
        }
        
        public BankDetail[] SearchBankOnDB(string Skey, string YDContentServID) {
            return null;
        }
        
        public bool InsertYodleeAuditTrail(string Skey, string UserGuid, string Description, string StatusID) {
            return true;
        }
        
        public BankFeedsRequest GetBankFeedRequest(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid) {
            return null;
        }
        
        public BankTransactions[] GetBankFeedRequestTransactions(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid, string StartDtStamp, string Limit) {
            return null;
        }
        
        public System.DateTime GetBankFeedRequestTransactionsMinTimeStamp(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid) {
            return default(System.DateTime);
        }
        
        public void UnlinkCashBookFromBankAccount(string Skey, string UserGuid, string BankAccGuid, string CashBook) {
        }
        
        public void UnRegisterUser(string Skey, string UserGuid) {
        }
        
        public RefreshResponse RefreshLinkedItem(string Skey, string UserGuid, string ContentID, RefreshDataContainer RefreshContainer) {
            return null;
        }
        
        public LinkedUserBankAccount[] RefreshBankAccountsFromLinkedService(out RefreshStatusInfo refreshStatusInfo, string Skey, string UserGuid, string ContentID) {
            refreshStatusInfo = default(RefreshStatusInfo);
            return null;
        }
        
        public UserBank LinkBankServiceToUser(string Skey, string UserGuid, string CompanyGuid, string ContentServiceId, BankLoginFields[] BnkLngFlds) {
            return null;
        }
        
        public void UpdateContentServiceCredentials(string Skey, string UserGuid, string ContentServiceId, string ContentId, BankLoginFields[] BnkLngFlds) {
        }
        
        public FeedRequestInfo InsertNewBankRequestFeed(out RefreshStatusInfo refreshStatusInfo, string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid, string TransStartDate) {
            refreshStatusInfo = default(RefreshStatusInfo);
            return null;
        }
        
        public long GetUserBankContentIDByBankAccGuid(string Skey, string UserGuid, string BankAccGuid) {
            return default(long);
        }
    }
}
