/*
 * Covers two queues that hold rows locally until they are sent: SMS messages, whose status moves
 * from Queued to a delivery result, and survey tables, which empty once they have been sent. Both
 * tests add rows, read them back, send them and then check what is left.
 */
using System;
using System.Data;
using System.Linq;
using SelmeVia.Kernal;
using SelmeVia.Kernal.NotifierFunc;
using SelmeVia.Kernal.Suverys;
using Xunit;

namespace SelmeVia.Tests
{
    [Collection("SelmeViaServices")]
    public class ServiceMessagesTests
    {
        [Fact]
        public void MessagesAreSentAndGetTheirStatus()
        {
            // A fresh serial keeps this run's rows apart from any others in the store, since every
            // call below filters by it.
            string serial = Guid.NewGuid().ToString();
            SMS sms = new SMS();
            foreach (string cell in new[] { "0821234567", "+27831234567", "12345" })
            {
                OrderedTable row = new OrderedTable();
                row.Add("SerialNo", serial);
                row.Add("CellNo", cell);
                row.Add("Message", "Hello");
                sms.AddSMS(row);
            }
            // Nothing has been sent yet, so each row still reads Queued.
            Assert.All(sms.GetStatus(serial), row => Assert.Equal("Queued", row["Status"]));
            sms.SendAllSMSs(serial);
            OrderedTable[] status = sms.GetStatus(serial);
            // Sorting by CellNo fixes the order: the two well-formed numbers come before "12345",
            // the only one that fails.
            Assert.Equal(new[] { "Delivered", "Delivered", "Failed: invalid cell number" }, status.OrderBy(r => (string)r["CellNo"]).Select(r => (string)r["Status"]));
            sms.DeleteAllSMSs(serial);
            Assert.Empty(sms.GetStatus(serial));
        }

        [Fact]
        public void SurveysAreCollectedAndSent()
        {
            Survey survey = new Survey();
            DataTable application = survey.Tables["ApplicationSurvey"], salary = survey.Tables["SalarySurvey"], stats = survey.Tables["AppStats"];
            for (int i = 1; i <= 2; i++)
            {
                // Every string column gets "S" and every other column gets the loop index, so each
                // row fits the table's schema whatever its columns are.
                application.Rows.Add(application.Columns.Cast<DataColumn>().Select(c => c.DataType == typeof(string) ? (object)"S" : (object)i).ToArray());
                DataRow pay = salary.NewRow();
                // NotionalPay is 1000 times i, so the two rows hold 1000 and 2000.
                pay["CompanyID"] = "CO" + i; pay["Period"] = (short)i; pay["NotionalPay"] = 1000.0 * i; pay["PeriodEnd"] = DateTime.Today;
                salary.Rows.Add(pay);
            }
            DataRow stat = stats.NewRow();
            stat["PKAppStatID"] = 7L; stat["StatKey"] = "Logins"; stat["IValue"] = 3;
            stats.Rows.Add(stat);
            SurveyComm comm = new SurveyComm();
            comm.AddApplicationSurvey("DB1", survey);
            comm.AddSalarySurvey("DB1", survey);
            comm.AddAppStats("DB1", survey);
            Survey stored = comm.GetSurveys();
            Assert.Equal(new[] { 2, 2, 1 }, new[] { "ApplicationSurvey", "SalarySurvey", "AppStats" }.Select(t => stored.Tables[t].Rows.Count));
            // The larger of the two stored NotionalPay values, 2000, shows the values survived
            // storage unchanged.
            Assert.Equal(2000.0, stored.Tables["SalarySurvey"].Rows.Cast<DataRow>().Max(r => (double)r["NotionalPay"]));
            comm.SendApplicationSurvey(Globals.ServerUrl, stored);
            comm.SendSalarySurvey(Globals.ServerUrl, stored);
            comm.SendAppStats(Globals.ServerUrl, stored);
            // After the three sends, every table in the store has no rows left.
            Assert.All(comm.GetSurveys().Tables.Cast<DataTable>(), t => Assert.Empty(t.Rows));
        }
    }
}
