namespace SelmeVia.BRAVIRAYodleeServices
{
    [System.Runtime.Serialization.DataContractAttribute(Name = "UserInfoWCF")]
    public class UserInfoWCF
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "BankDetail")]
    public class BankDetail
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "BankLoginFields")]
    public class BankLoginFields
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "UserBank")]
    public class UserBank
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "LinkedUserBankAccount")]
    public class LinkedUserBankAccount
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "BankFeedsRequest")]
    public class BankFeedsRequest
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "BankTransactions")]
    public class BankTransactions
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "RefreshResponse")]
    public class RefreshResponse
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "RefreshDataContainer")]
    public class RefreshDataContainer
    {
    }
}
