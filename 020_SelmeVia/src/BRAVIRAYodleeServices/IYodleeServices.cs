/*
 * Declares the bank feeds service's operations as a WCF contract, together with the fault type
 * they can send. Every operation takes Skey as its first argument. Every operation is also marked
 * to fault with VellaLixException, so a WCF client receives a refusal as a FaultException carrying
 * that type. Users, banks, accounts and feed requests are passed in as string ids, while
 * GetUserBankContentIDByBankAccGuid returns a content id as a long. VellaLixException keeps its
 * text in ErrMsg, returns it as Message, and carries it through serialization under the name
 * ErrMsg.
 */
namespace SelmeVia.BRAVIRAYodleeServices
{
    /// <summary>
    /// The bank feeds service's contract, in the form that YodleeUtility calls it through the
    /// channel of YodleeServicesClient's factory. A refused call faults with VellaLixException.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "BRAVIRAYodleeServices.IYodleeServices")]
    public interface IYodleeServices
    {
        /// <summary>
        /// Returns the user's id as a Guid, but the other operations take user ids as strings
        /// (UserGuid), so this value has to be turned into text before it is passed to them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        System.Guid RegisterUpdateYodleeUser(string Skey, UserInfoWCF usrInf);
        /// <summary>
        /// There are two bank searches: this one by free text within a country's ISO code, and
        /// SearchBankOnDB by a single content service id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        BankDetail[] SearchBankOnCountryCode(string Skey, string SearchInput, string CountryISO);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        BankDetail[] SearchBankOnDB(string Skey, string YDContentServID);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        BankLoginFields[] GetBankLoginFields(string Skey, string ContentId);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        string UnLinkBankFromUser(string Skey, string userGuid, string ContentId);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        void UnRegisterUser(string Skey, string UserGuid);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        UserBank[] GetUserBanks(string Skey, string UserGuid);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        LinkedUserBankAccount[] GetUserBankAccounts(string Skey, string UserGuid, string ContentID, bool UnLinkedOnly);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        void UpdateBankAccount_ToCashBookStatus(string Skey, string UserGuid, string BankAccGuid, string CashBookAccNum, System.DateTime FromDateTrans);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        BankFeedsRequest GetBankFeedRequest(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid);
        /// <summary>
        /// StartDtStamp and Limit are typed as strings, so the caller sends the starting time stamp
        /// and the count as text rather than as a DateTime and a number.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        BankTransactions[] GetBankFeedRequestTransactions(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid, string StartDtStamp, string Limit);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        System.DateTime GetBankFeedRequestTransactionsMinTimeStamp(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        void UnlinkCashBookFromBankAccount(string Skey, string UserGuid, string BankAccGuid, string CashBook);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        RefreshResponse RefreshLinkedItem(string Skey, string UserGuid, string ContentID, RefreshDataContainer RefreshContainer);
        /// <summary>
        /// WCF returns the out parameter in the same response message as the account array, so a
        /// caller gets both results from one call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        LinkedUserBankAccount[] RefreshBankAccountsFromLinkedService(string Skey, string UserGuid, string ContentID, out RefreshStatusInfo refreshStatusInfo);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        UserBank LinkBankServiceToUser(string Skey, string UserGuid, string ContentServiceId, BankLoginFields[] BnkLngFlds);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        void UpdateContentServiceCredentials(string Skey, string UserGuid, string ContentServiceId, string ContentId, BankLoginFields[] BnkLngFlds);
        /// <summary>
        /// FromDateTrans is nullable here and may be sent as null, unlike the plain DateTime that
        /// UpdateBankAccount_ToCashBookStatus requires.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        FeedRequestInfo InsertNewBankRequestFeed(string Skey, string UserGuid, string BankAccGuid, System.Nullable<System.DateTime> FromDateTrans, out RefreshStatusInfo refreshStatusInfo);
        /// <summary>
        /// Returns the content id as a long, while the operations that take a content id
        /// (ContentID, ContentId) take it as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        long GetUserBankContentIDByBankAccGuid(string Skey, string UserGuid, string BankAccGuid);
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(VellaLixException))]
        string GetLastError(string Skey);
    }

    /// <summary>
    /// The fault that the bank feeds service sends with a refused call: its message is ErrMsg.
    /// </summary>
    [System.Serializable]
    public class VellaLixException : System.Exception
    {
        /// <summary>
        /// The base constructor receives no message; the Message override below supplies ErrMsg in
        /// its place.
        /// </summary>
        public VellaLixException(string ErrMsg)
        {
            this.ErrMsg = ErrMsg;
        }

        protected VellaLixException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Reads the value under the same name that GetObjectData writes; if either name
            // changes, a deserialized fault loses its text.
            ErrMsg = info.GetString("ErrMsg");
        }

        /// <summary>
        /// Private set: the text is fixed once the fault has been constructed or deserialized.
        /// </summary>
        public string ErrMsg { get; private set; }

        public override string Message { get { return ErrMsg; } }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base fields are stored first, so the standard exception data travels along with
            // ErrMsg.
            base.GetObjectData(info, context);
            info.AddValue("ErrMsg", ErrMsg);
        }
    }
}
