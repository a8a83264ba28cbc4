/*
 * Checks the XID stores on the data folder. Customers saved without an id get ids 1 and 2 in turn,
 * and saving one with an existing id updates it. Deleting an id removes it, and deleting a missing
 * id throws KeyNotFoundException. Payslips and client accesses are also stored, and a client
 * access is then deleted.
 */
using System.Collections.Generic;
using System.Linq;
using SelmeVia.Kernal.DataLayer.XID;
using SelmeVia.Kernal.XID;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalXidStoreTests : LocalDataFolder
    {
        [Fact]
        public void RecordsAreKeptUntilDeletedAndAMissingOneIsRefused()
        {
            Customers customers = new Customers();
            customers.AddUpdateCustomer(new Customer());
            customers.AddUpdateCustomer(new Customer());
            Assert.Equal(new[] { 1, 2 }, customers.GetAllCustomers().Select(c => c.PkCustomerID));
            // An existing PkCustomerID updates rather than adds, so customer 2 is all that remains
            // once 1 is deleted.
            customers.AddUpdateCustomer(new Customer { PkCustomerID = 2 });
            customers.DeleteCustomer(1);
            Assert.Equal(2, Assert.Single(customers.GetAllCustomers()).PkCustomerID);
            Assert.Throws<KeyNotFoundException>(() => customers.DeleteCustomer(1));

            Payslips payslips = new Payslips();
            payslips.AddUpdatePayslip(new Payslip());
            ClientAccesses accesses = new ClientAccesses();
            accesses.AddUpdateClientAccess(new ClientAccess());
            Assert.Single(payslips.GetAllPayslips());
            accesses.DeleteClientAccess(accesses.GetAllClientAccesss()[0].PkClientAccessID);
            Assert.Empty(accesses.GetAllClientAccesss());
        }
    }
}
