/*
 * Runs the jobs that reach SelmeVia's web services. Each job builds its local data, sends or
 * checks it through the service, and prints what comes back or what is left. Key supplies the
 * service key from the second argument, and Main passes on the exit code each job returns.
 */
using System;
using System.Linq;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer.Netcash;
using SelmeVia.Kernal.DataLayer.XID;
using SelmeVia.Kernal.Netcash;
using SelmeVia.Kernal.NotifierFunc;
using SelmeVia.Kernal.Suverys;
using SelmeVia.Kernal.XID;

namespace SelmeVia.Example
{
    /// <summary>
    /// The host's part of the jobs that reach SelmeVia's services (start the stand-in first). The
    /// service key is the second argument (default KEY-1).
    /// </summary>
    static class ServiceJobs
    {
        /// <summary>
        /// args[0] is the job name, so args[1] is the first argument of the job itself.
        /// </summary>
        static string Key(string[] args) { return args.Length > 1 ? args[1] : "KEY-1"; }

        public static int Netcash(string[] args)
        {
            Communication comm = new Communication();
            foreach (string id in new[] { "8001015009087", "9102305009081" })
            {
                IDValidationResult idResult = comm.ValidateSAIDNumber(id);
                Console.WriteLine("ID {0}: valid {1} {2}", id, idResult.IDValid, idResult.ErrorMessage);
            }
            // This result is kept because its AccountID is used below to read the same check back
            // with GetBankAccountResult.
            AccountValidationResult verified = comm.ValidateVerifyBankAccount(Key(args), null, "CUST1", "CO1", "EMP1", "8001015009087", true, "J Smith", Communication.BankAccountType.Current_Checking, "250655", "62001234567", Communication.AccountValidationType.Verification);
            Print(verified);
            Print(comm.ValidateVerifyBankAccount(Key(args), null, "CUST1", "CO1", "EMP2", "7506150123080", true, "M Jones", Communication.BankAccountType.Savings, "250655", "62009999999", Communication.AccountValidationType.ValidationOnly));
            Print(comm.GetBankAccountResult(verified.AccountID));
            Print(comm.CreditCheck(Key(args), null, "CUST1", "CO1", "EMP1", "8001015009087", "John", "Smith", Communication.CreditDataValidationType.CreditCheck));
            // The IDOnly check's result is discarded here and read back afterwards by ID number
            // and names through GetIDCreditCheck.
            comm.CreditCheck(Key(args), null, "CUST1", "CO1", "EMP2", "7506150123080", "Mary", "Jones", Communication.CreditDataValidationType.IDOnly);
            Print(comm.GetIDCreditCheck("7506150123080", "Mary", "Jones"));
            Print(comm.ValidateCreditCard(Communication.CreditCardType.Visa, 12, 2030, "4111 1111 1111 1111"));
            // Uses a service key that is not a valid key, so the printed result shows how a
            // refused account check comes back.
            Print(new NetcashChecks().ValidateVerifyBankAccountADV(new AccountStructure { ServiceKey = "NOT-A-KEY", BankAccountName = "J Smith", BankBranchCode = "250655", BankAccountNo = "62001234567" }));
            NetCashLogs logs = new NetCashLogs();
            Console.WriteLine("Logged: {0} account checks, {1} credit checks, {2} ID verifications", logs.GetAllAccountsLogs().Length, logs.GetAllCreditDataLogs().Length, logs.GetAllIDVerDataLogs().Length);
            Console.WriteLine("Changed employees: " + string.Join(", ", new NorsaToCheckResults().GetChangedEmployeeIDs(DateTime.Today)));
            return 0;
        }

        static void Print(AccountValidationResult r)
        {
            Console.WriteLine("Account {0}: {1}, valid {2}, ID match {3}, surname match {4}, active {5} {6}", r.AccountID, r.Status, r.AccountValid, r.AVSCheckMatch, r.LastNameMatch, r.AccountActive, r.ErrorMessage);
        }

        static void Print(CreditDataValidationResult r)
        {
            // Result holds bytes, which are decoded as UTF-8 for printing. A null Result prints as
            // empty.
            Console.WriteLine("Credit check {0}: {1}, IDV {2} {3}, {4} {5}, report: {6}", r.CreditCheckID, r.Status, r.IDVCode, r.IDVCodeDescription, r.MatchingName, r.MatchingSurname, r.Result == null ? "" : System.Text.Encoding.UTF8.GetString(r.Result));
        }

        public static int Payments(string[] args)
        {
            NetcashPayments payments = new NetcashPayments();
            foreach (string[] p in new[] { new[] { "J Smith", "62001234567", "1500.50" }, new[] { "A Brown", "62007654321", "820" }, new[] { "M Jones", "62009999999", "99.99" } })
                payments.AddPayment(new PaymentRec2 { ProductID = 15, ServiceKey = Key(args), CompanyID = "CO1", EmployeeID = p[0], BankAccountName = p[0], BankAccountType = 1, BankBranchCode = "250655", BankAccountNo = p[1], PaymentAmount = double.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture), PaymentDate = DateTime.Today, BeneficiaryReference = "Salary" });
            Console.WriteLine("Unsent: " + payments.UnsentPaymentCount);
            Communication comm = new Communication();
            // Sends the unsent payments first. Only then are statuses asked for, because the
            // status step works on payments already sent.
            Console.WriteLine("Sent, batch: " + comm.ProccessUnsentPayments());
            Console.WriteLine("Statuses read: " + comm.ProccessStatusForSentPayments());
            foreach (PaymentRec2 p in payments.GetAllPaymentsByCompanyID("CO1"))
                Console.WriteLine("{0} {1}: {2} {3} {4}", p.BankAccountName, p.PaymentAmount, p.Verified ? "paid" : "not paid", p.N_Transactionid, p.ErrorMessage);
            Console.WriteLine("Deleted: " + payments.DeleteAllCompanyPayments("CO1"));
            return 0;
        }

        public static int Sms(string[] args)
        {
            SMS sms = new SMS();
            // The three numbers come in a local form, an international form, and one too short for
            // a number, to show the status each one ends with.
            foreach (string[] m in new[] { new[] { "0821234567", "Your payslip is ready" }, new[] { "+27831234567", "Meeting at 10" }, new[] { "12345", "Wrong number" } })
            {
                OrderedTable row = new OrderedTable();
                row.Add("SerialNo", "SERIAL-1");
                row.Add("CellNo", m[0]);
                row.Add("Message", m[1]);
                sms.AddSMS(row);
            }
            sms.SendAllSMSs("SERIAL-1");
            foreach (OrderedTable row in sms.GetStatus("SERIAL-1")) Console.WriteLine("{0}: {1}", row["CellNo"], row["Status"]);
            sms.DeleteAllSMSs("SERIAL-1");
            Console.WriteLine("Left: " + sms.GetStatus("SERIAL-1").Length);
            return 0;
        }

        public static int Surveys(string[] args)
        {
            Survey survey = new Survey();
            for (int i = 1; i <= 2; i++)
            {
                // Builds each row by going through the table's columns in order and choosing a
                // value by column name: SurveyID i, ActiveEmployees 10·i, LiveCompanies i, Version
                // "17.1", and "Survey i" for every other column. For i = 2 that gives SurveyID 2
                // and ActiveEmployees 20. Any other column must accept a string.
                survey.ApplicationSurvey.Rows.Add(survey.ApplicationSurvey.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName == "SurveyID" ? (object)i : c.ColumnName == "ActiveEmployees" ? (object)(10 * i) : c.ColumnName == "LiveCompanies" ? (object)i : c.ColumnName == "Version" ? "17.1" : (object)("Survey " + i)).ToArray());
                Survey.CompaniesRow company = survey.Companies.NewTypedRow();
                company.SurveyID = i; company.CompanyID = "CO" + i; company.PAYENumber = "7000000" + i;
                survey.Companies.Rows.Add(company);
                Survey.SalarySurveyRow salary = survey.SalarySurvey.NewTypedRow();
                // NotionalPay is 12000·i, so 24000 for the second survey. Period takes i as a
                // short.
                salary.CompanyID = "CO" + i; salary.EmpOcupation = "Clerk"; salary.NotionalPay = 12000 * i; salary.PayFrequency = "Monthly"; salary.CompanyProvince = "Gauteng"; salary.Period = (short)i; salary.PeriodEnd = DateTime.Today;
                survey.SalarySurvey.Rows.Add(salary);
            }
            Survey.AppStatsRow stat = survey.AppStats.NewTypedRow();
            stat.PKAppStatID = 1; stat.SurveyID = 1; stat.CompanyID = "CO1"; stat.StatKey = "Logins"; stat.IValue = 42;
            survey.AppStats.Rows.Add(stat);
            SurveyComm comm = new SurveyComm();
            comm.AddApplicationSurvey("DB1", survey);
            comm.AddSalarySurvey("DB1", survey);
            comm.AddAppStats("DB1", survey);
            // GetSurveys reads back what was stored, so the counts printed are those stored, not
            // the rows built in memory. It is read again after sending to show what remains.
            Survey stored = comm.GetSurveys();
            Console.WriteLine("Collected: {0} application, {1} companies, {2} salary, {3} stats", stored.ApplicationSurvey.Count, stored.Companies.Count, stored.SalarySurvey.Count, stored.AppStats.Count);
            comm.SendApplicationSurvey(Globals.ServerUrl, stored);
            comm.SendSalarySurvey(Globals.ServerUrl, stored);
            comm.SendAppStats(Globals.ServerUrl, stored);
            stored = comm.GetSurveys();
            Console.WriteLine("Left after sending: {0} application, {1} salary, {2} stats", stored.ApplicationSurvey.Count, stored.SalarySurvey.Count, stored.AppStats.Count);
            return 0;
        }

        public static int Commands(string[] args)
        {
            Communication comm = new Communication();
            System.Collections.Specialized.NameValueCollection commands = comm.GetComands();
            // Enumerating a NameValueCollection yields its keys, and each value is looked up by
            // key.
            foreach (string name in commands) Console.WriteLine("Command {0} = {1}", name, commands[name]);
            Console.WriteLine("Upgrade path of Partner: " + string.Join(" -> ", comm.GetUpgradePath("Partner", "SERIAL-1")));
            // Only the length is printed for an unknown product, so an empty array shows as zero
            // versions.
            Console.WriteLine("Upgrade path of an unknown product: " + comm.GetUpgradePath("Nothing", "SERIAL-1").Length + " versions");
            return 0;
        }

        public static int LiveReminders(string[] args)
        {
            Communication.SyncLiveReminders(15, "SERIAL-1", "17.1");
            Reminders reminders = new Reminders();
            foreach (string id in new[] { "LIVE-1", "LIVE-2", "LIVE-3" })
            {
                SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder r = reminders.GetReminder(id);
                // A null reminder means the sync did not store that id. For a reminder that was
                // found, its category is assumed to exist, since GetCategory's result is used
                // without a check.
                Console.WriteLine(id + ": " + (r == null ? "not for this product" : r.Subject + ", due " + r.DueDate + ", category " + reminders.GetCategory(r.CategoryID).CategoryName));
            }
            return 0;
        }

        public static int Xid(string[] args)
        {
            Customers customers = new Customers();
            customers.AddUpdateCustomer(new Customer());
            customers.AddUpdateCustomer(new Customer());
            Payslips payslips = new Payslips();
            payslips.AddUpdatePayslip(new Payslip());
            ClientAccesses accesses = new ClientAccesses();
            accesses.AddUpdateClientAccess(new ClientAccess());
            // The counts before and after sending show which records the send calls leave in the
            // local stores.
            Console.WriteLine("Held: {0} customers, {1} payslips, {2} client accesses", customers.GetAllCustomers().Length, payslips.GetAllPayslips().Length, accesses.GetAllClientAccesss().Length);
            customers.SendCustomers(Key(args));
            payslips.SendPayslips(Key(args));
            accesses.SendClientAccesss(Key(args));
            Console.WriteLine("Held after sending: {0} customers, {1} payslips, {2} client accesses", customers.GetAllCustomers().Length, payslips.GetAllPayslips().Length, accesses.GetAllClientAccesss().Length);
            return 0;
        }

        public static int Refused(string[] args)
        {
            Communication comm = new Communication();
            Action[] calls = { () => comm.GetAuthCodes("SERIAL-1", Communication.AuthCodeAplication.Partner, true), () => comm.GetSerialDetails(Key(args), "SERIAL-1"), () => comm.ResetSerialNos(Communication.AuthCodeAplication.Partner), () => comm.SyncFlex() };
            foreach (Action call in calls)
            {
                // The first call that is not refused returns 1 at once, and the calls after it are
                // skipped. Only UnauthorizedAccessException counts as refused; any other exception
                // ends the job. The job returns 0 only when all four calls are refused.
                try { call(); Console.WriteLine("Not refused"); return 1; }
                catch (UnauthorizedAccessException ex) { Console.WriteLine("Refused: " + ex.Message); }
            }
            return 0;
        }
    }
}
