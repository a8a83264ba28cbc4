namespace SelmeVia.BRAVIRAYodleeServices
{
    /// <summary>
    /// The bank feeds service's contract, as its client YodleeServicesClient calls it.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "BRAVIRAYodleeServices.IYodleeServices")]
    public interface IYodleeServices
    {
        [System.ServiceModel.OperationContractAttribute()]
        System.Guid RegisterUpdateYodleeUser(string Skey, UserInfoWCF usrInf);
        [System.ServiceModel.OperationContractAttribute()]
        BankDetail[] GetBankList(string Skey, string UserGuid, string CompanyGuid);
        [System.ServiceModel.OperationContractAttribute()]
        BankDetail[] SearchBank(string Skey, string SearchInput, string CountryISO);
        [System.ServiceModel.OperationContractAttribute()]
        BankLoginFields[] GetBankLoginFields(string Skey, string ContentId);
        [System.ServiceModel.OperationContractAttribute()]
        string UnLinkBankFromUser(string Skey, string userGuid, string ContentId);
        [System.ServiceModel.OperationContractAttribute()]
        UserBank[] GetUserBanks(string Skey, string UserGuid, string CompanyGuid);
        [System.ServiceModel.OperationContractAttribute()]
        LinkedUserBankAccount[] GetUserBankAccounts(string Skey, string UserGuid, string CompanyGuid, string ContentID, string UnLinkedOnly);
        [System.ServiceModel.OperationContractAttribute()]
        void UpdateBankAccount_ToCashBookStatus(string Skey, string UserGuid, string BankAccGuid, string CashBookAccNum, string FromDateTrans);
        [System.ServiceModel.OperationContractAttribute()]
        BankDetail[] SearchBankOnDB(string Skey, string YDContentServID);
        [System.ServiceModel.OperationContractAttribute()]
        bool InsertYodleeAuditTrail(string Skey, string UserGuid, string Description, string StatusID);
        [System.ServiceModel.OperationContractAttribute()]
        BankFeedsRequest GetBankFeedRequest(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid);
        [System.ServiceModel.OperationContractAttribute()]
        BankTransactions[] GetBankFeedRequestTransactions(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid, string StartDtStamp, string Limit);
        [System.ServiceModel.OperationContractAttribute()]
        System.DateTime GetBankFeedRequestTransactionsMinTimeStamp(string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid);
        [System.ServiceModel.OperationContractAttribute()]
        void UnlinkCashBookFromBankAccount(string Skey, string UserGuid, string BankAccGuid, string CashBook);
        [System.ServiceModel.OperationContractAttribute()]
        void UnRegisterUser(string Skey, string UserGuid);
        [System.ServiceModel.OperationContractAttribute()]
        RefreshResponse RefreshLinkedItem(string Skey, string UserGuid, string ContentID, RefreshDataContainer RefreshContainer);
        [System.ServiceModel.OperationContractAttribute()]
        LinkedUserBankAccount[] RefreshBankAccountsFromLinkedService(out RefreshStatusInfo refreshStatusInfo, string Skey, string UserGuid, string ContentID);
        [System.ServiceModel.OperationContractAttribute()]
        UserBank LinkBankServiceToUser(string Skey, string UserGuid, string CompanyGuid, string ContentServiceId, BankLoginFields[] BnkLngFlds);
        [System.ServiceModel.OperationContractAttribute()]
        void UpdateContentServiceCredentials(string Skey, string UserGuid, string ContentServiceId, string ContentId, BankLoginFields[] BnkLngFlds);
        [System.ServiceModel.OperationContractAttribute()]
        FeedRequestInfo InsertNewBankRequestFeed(out RefreshStatusInfo refreshStatusInfo, string Skey, string UserGuid, string BankAccGuid, string FeedRequestGuid, string TransStartDate);
        [System.ServiceModel.OperationContractAttribute()]
        long GetUserBankContentIDByBankAccGuid(string Skey, string UserGuid, string BankAccGuid);
    }
}
