/*
 * Declares a read-only user-bank link: its GUID, active flag, content ID and bank detail.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYUserBank
    {
        string UserBankLinkGuid { get; }

        bool Active { get; }

        string YContentID { get; }

        YBankDetail Detail { get; }
    }
}
