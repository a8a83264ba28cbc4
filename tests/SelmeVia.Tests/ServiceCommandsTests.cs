/*
 * Exercises the Communication calls for commands, upgrade paths, live reminders, mobility store
 * sync, sending of local XID records, and the calls the service refuses. Every class joins the
 * shared collection, so all of them talk to the one service the fixture started, with its seed
 * data.
 */
using System;
using System.Linq;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer.XID;
using SelmeVia.Kernal.NotifierFunc;
using SelmeVia.Kernal.XID;
using Xunit;

namespace SelmeVia.Tests
{
    /// <summary>
    /// The collection name binds this class to the single ServiceFixture, whose constructor has
    /// already pointed Globals at the service.
    /// </summary>
    [Collection("SelmeViaServices")]
    public class ServiceCommandsTests
    {
        readonly Communication comm = new Communication();

        [Fact]
        public void CommandsAndUpgradePathsComeFromTheService()
        {
            Assert.Equal("1", comm.GetComands()["RefreshSettings"]);
            Assert.Equal(new[] { "17.1", "18.0" }, comm.GetUpgradePath("Partner", "SERIAL-1"));
            // A product with no entry in the seed gives an empty path, not null.
            Assert.Empty(comm.GetUpgradePath("Unknown", "SERIAL-1"));
        }

        [Fact]
        public void LiveRemindersOfTheProductLandInTheLocalReminders()
        {
            // Only reminders for the given product id are pulled: T-LIVE-2 in the seed carries a
            // different product and must stay absent, and its seeded priority 3 reads back as
            // Priority.High.
            Communication.SyncLiveReminders(15, "SERIAL-1", "17.1");
            Reminders reminders = new Reminders();
            SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder live = reminders.GetReminder("T-LIVE-1");
            Assert.Equal("Submit EMP201", live.Subject);
            Assert.Equal(Reminders.Priority.High, live.Priority);
            Assert.Equal(new DateTime(2026, 12, 7, 9, 0, 0), live.DueDate);
            Assert.Equal("Tax deadlines", reminders.GetCategory("T-CAT").CategoryName);
            Assert.Null(reminders.GetReminder("T-LIVE-2"));
        }

        [Fact]
        public void AMobilityStoreIsSyncedWithItsCredentialsAndDueAfterItsInterval()
        {
            SelmeVia.Models.tblMobilityDataSync store = new SelmeVia.Models.tblMobilityDataSync { CompanyID = 7, UserName = "store7", Password = "secret7", PollingInterval = 30 };
            // A store with no LastSyncDate yet counts as due at once.
            Assert.True(Mobility.IsDue(store, DateTime.Now));
            Mobility.SyncCompany(store);
            Assert.Null(store.SyncError);
            // With PollingInterval 30 the store is due again only once 30 minutes have passed: 29
            // minutes later it is not due, 31 minutes later it is.
            Assert.False(Mobility.IsDue(store, DateTime.Now.AddMinutes(29)));
            Assert.True(Mobility.IsDue(store, DateTime.Now.AddMinutes(31)));

            DateTime synced = store.LastSyncDate.Value;
            store.Password = "wrong";
            // A refused login records SyncError and SyncErrorDate but leaves LastSyncDate at the
            // last good sync.
            Mobility.SyncCompany(store);
            Assert.Contains("not valid", store.SyncError);
            Assert.NotNull(store.SyncErrorDate);
            Assert.Equal(synced, store.LastSyncDate);
        }

        [Fact]
        public void XIDRecordsAreSentAndLeaveTheLocalStore()
        {
            Customers customers = new Customers();
            // Two empty records are enough: the send only counts and clears them.
            customers.AddUpdateCustomer(new Customer());
            customers.AddUpdateCustomer(new Customer());
            Payslips payslips = new Payslips();
            payslips.AddUpdatePayslip(new Payslip());
            ClientAccesses accesses = new ClientAccesses();
            accesses.AddUpdateClientAccess(new ClientAccess());
            Assert.Equal(2, customers.GetAllCustomers().Length);
            // SetCustomers returns how many objects the JSON array held, here 2.
            Assert.Equal(2, SelmeVia.Kernal.XID.stored_proceduresUtility.CustomerUtility.SetCustomers("[{}, {}]"));
            Assert.False(SelmeVia.Kernal.XID.stored_proceduresUtility.CustomerUtility.SendCustomersConfrimation("", "[{}]"));
            // Not confirmed (no service key): the records stay for the next send.
            customers.SendCustomers("");
            payslips.SendPayslips("");
            accesses.SendClientAccesss("");
            Assert.Equal(2, customers.GetAllCustomers().Length);
            Assert.Single(payslips.GetAllPayslips());
            Assert.Single(accesses.GetAllClientAccesss());
            // With the fixture's key the service confirms each send, and only then are the local
            // records removed.
            customers.SendCustomers(ServiceFixture.Key);
            payslips.SendPayslips(ServiceFixture.Key);
            accesses.SendClientAccesss(ServiceFixture.Key);
            Assert.Empty(customers.GetAllCustomers());
            Assert.Empty(payslips.GetAllPayslips());
            Assert.Empty(accesses.GetAllClientAccesss());
        }

        [Fact]
        public void SerialAuthCodeAndLicenceCallsAreRefused()
        {
            // Each of these calls throws UnauthorizedAccessException before any result comes back.
            Assert.Throws<UnauthorizedAccessException>(() => comm.GetAuthCodes("SERIAL-1", Communication.AuthCodeAplication.Partner, true));
            Assert.Throws<UnauthorizedAccessException>(() => comm.GetSerialDetails(ServiceFixture.Key, "SERIAL-1"));
            Assert.Throws<UnauthorizedAccessException>(() => comm.ResetSerialNos(Communication.AuthCodeAplication.Payroll2));
            Assert.Throws<UnauthorizedAccessException>(() => comm.SyncFlex());
        }
    }
}
