/*
 * Declares client-access records: add-or-update, list all, delete by a key passed as object, and
 * send all under a service key.
 */
using SelmeVia.Kernal.DataLayer.XID;


namespace SelmeVia.Kernal.XID
{
    public interface IClientAccesses
    {
        void AddUpdateClientAccess(ClientAccess cust);

        ClientAccess[] GetAllClientAccesss();

        void SendClientAccesss(string ServiceKey);
        void DeleteClientAccess(object pkClientAccessID);

    }
}
