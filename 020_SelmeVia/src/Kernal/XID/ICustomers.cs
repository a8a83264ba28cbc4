/*
 * Declares customer records: add-or-update, list all, delete by a key passed as object, and send
 * all under a service key.
 */
using SelmeVia.Kernal.DataLayer.XID;


namespace SelmeVia.Kernal.XID
{
    public interface ICustomers
    {
        void AddUpdateCustomer(Customer cust);

        Customer[] GetAllCustomers();

        void SendCustomers(string ServiceKey);
        void DeleteCustomer(object pkCustomerID);

    }
}
