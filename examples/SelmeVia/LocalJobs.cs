/*
 * Runs SelmeVia's local jobs one at a time against a data folder and prints each result to the
 * console. Most jobs first call UseDataFolder, which settles the folder and writes it into the
 * current user's registry key before any library object is made. The OTP job needs no folder and
 * skips that step. Jobs that open windows go through Window: its timer closes every open form each
 * WindowSeconds, and it waits until no form is left, so each job runs to its end unattended. Print
 * formats reminder lists for the reminders job.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Control = SelmeVia.Kernal.CSClient.Control;
using SelmeVia.Kernal;
using SelmeVia.Kernal.CSClient;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.DataLayer.XID;
using SelmeVia.Kernal.Http;
using SelmeVia.Kernal.NotifierFunc;
using SelmeVia.Kernal.OTP;
using SelmeVia.Kernal.XID;
using Microsoft.Win32;

namespace SelmeVia.Example
{
    /// <summary>
    /// SelmeVia's local jobs as its host drives them, on a data folder the example makes (the
    /// second argument, else the one the user's key names already, where the service jobs work)
    /// and names in the user's key as AlleTix does. Windows close by themselves after a few seconds.
    /// </summary>
    static class LocalJobs
    {
        /// <summary>
        /// Used two ways: as the timer's first delay and period (4 × 1000 = 4000 ms), and as the
        /// limit on waiting for a window to appear (4 × 10 polls of 100 ms, also four seconds).
        /// </summary>
        const int WindowSeconds = 4;

        /// <summary>
        /// Must run before the job creates library objects, because it changes the folder recorded
        /// in the registry. It reads args[1] as the folder, so args[0] is the job name from Main.
        /// </summary>
        static void UseDataFolder(string[] args)
        {
            // With no second argument the folder Globals already reports is used again. The key is
            // then rewritten with the full form of that same path.
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : Globals.DataPath);
            // CreateDirectory does nothing when the folder exists, so repeated runs against one
            // folder are fine.
            Directory.CreateDirectory(folder);
            // Flushed at once: Mono writes a changed key out seconds later, and the notifier program
            // that the notifier job starts reads it from there.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Globals.UserRegPath.Substring(Registry.CurrentUser.Name.Length + 1)))
            {
                // The subkey comes from Globals.UserRegPath with the "HKEY_CURRENT_USER" name and
                // its following backslash cut off, the +1 covering the backslash. This needs
                // UserRegPath to begin with exactly that name and a separator; otherwise the wrong
                // subkey is opened, or Substring throws when the path is shorter.
                key.SetValue("ESSDataPath", folder);
                key.Flush();
            }
            // Prints Globals.DataPath as read after the key was written, not the local folder
            // variable.
            Console.WriteLine("data folder: " + Globals.DataPath);
        }

        /// <summary>
        /// Runs the window call; the windows it opens close after WindowSeconds.
        /// </summary>
        static void Window(string name, Action show)
        {
            // Runs on a thread-pool thread, so each Close is posted with BeginInvoke to the thread
            // that owns the form. OpenForms is copied with ToArray first, because closing a form
            // removes it from that collection while the loop runs. The timer repeats, so a form
            // that opens after a tick is closed on the next one.
            System.Threading.Timer closer = new System.Threading.Timer(delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.BeginInvoke((Action)form.Close);
            }, null, WindowSeconds * 1000, WindowSeconds * 1000);
            try
            {
                // The call may block until its modal window is closed by the timer, or return at
                // once when the window runs elsewhere; the polling below covers both cases.
                show();
                // A window that the notifier's service opened shows on a thread of its own.
                for (int i = 0; i < WindowSeconds * 10 && Application.OpenForms.Count == 0; i++) Thread.Sleep(100);
                while (Application.OpenForms.Count > 0) Thread.Sleep(100);
                // Reached whenever show returns without throwing, after every open form has
                // closed.
                Console.WriteLine(name + ": shown");
            }
            catch (Exception ex)
            {
                // A failing window call is reported and swallowed, so the job goes on to its next
                // step.
                Console.WriteLine(name + ": " + ex.GetType().Name + ": " + ex.Message);
            }
            finally
            {
                // Stops the timer before the next Window call starts its own, so two timers never
                // close forms at the same time.
                closer.Dispose();
            }
        }

        /// <summary>
        /// When a reminder carries no Category object, its CategoryID is printed instead. This
        /// covers reminders linked only by id, such as payslips and leave below.
        /// </summary>
        static void Print(string title, Reminder[] reminders)
        {
            Console.WriteLine(title + ": " + reminders.Length);
            foreach (Reminder remind in reminders)
                Console.WriteLine("  {0} due {1:yyyy-MM-dd HH:mm} {2} {3} company {4} employee {5} category {6}", remind.Subject, remind.DueDate, remind.Priority, remind.Status,
                    remind.CompanyID, remind.EmployeeID, remind.Category == null ? remind.CategoryID : remind.Category.CategoryName);
        }

        /// <summary>
        /// Works through the reminder store in order: categories, then three reminders, then
        /// queries, windows, snooze and status changes, a rename, and finally deletes. Each later
        /// step relies on the objects returned by the earlier ones.
        /// </summary>
        public static void Reminders(string[] args)
        {
            UseDataFolder(args);
            Reminders reminders = new Reminders();
            Category payroll = reminders.AddCategory("Payroll");
            // Tax is given as a full Category with Static set, unlike Payroll, which is created
            // from its name. That makes Tax the category intended for the static list printed
            // below.
            Category tax = reminders.AddCategory(new Category { CategoryName = "Tax", Static = true });
            // The same name again: the stored category comes back, none is added.
            Console.WriteLine("Payroll added twice, same id: " + (reminders.AddCategory("Payroll").CategoryID == payroll.CategoryID));
            Console.WriteLine("categories: " + string.Join(", ", reminders.GetAllReminderCategories().Select(c => c.CategoryName)));
            Console.WriteLine("static categories: " + string.Join(", ", reminders.GetAllStaticCategories().Select(c => c.CategoryName)));
            Console.WriteLine("snoozes: " + string.Join(", ", reminders.GetAllReminderSnoozes().Select(s => s.Description)));

            DateTime now = DateTime.Now;
            // The due dates are chosen around now: VAT one day back, payslips ten minutes back,
            // leave two hours ahead. The due queries and counts that follow are meant to separate
            // them. VAT is linked by its Category object, the other two only by CategoryID.
            Reminder vat = reminders.AddReminder(new Reminder { Subject = "Submit VAT return", Category = tax, CompanyID = "C1", DueDate = now.AddDays(-1), StartDate = now.AddDays(-7), EndDate = now.AddDays(30), Priority = Kernal.NotifierFunc.Reminders.Priority.High, Status = Kernal.NotifierFunc.Reminders.Status.Not_Started });
            Reminder payslips = reminders.AddReminder(new Reminder { Subject = "Print payslips", CategoryID = payroll.CategoryID, CompanyID = "C1", EmployeeID = "E1", DueDate = now.AddMinutes(-10), Priority = Kernal.NotifierFunc.Reminders.Priority.Low, Status = Kernal.NotifierFunc.Reminders.Status.In_Progress });
            Reminder leave = reminders.AddReminder(new Reminder { Subject = "Approve leave", CategoryID = payroll.CategoryID, CompanyID = "C2", EmployeeID = "E2", DueDate = now.AddHours(2), Priority = Kernal.NotifierFunc.Reminders.Priority.Medium, Status = Kernal.NotifierFunc.Reminders.Status.Not_Started });

            Print("all", reminders.GetAllReminders(false));
            Console.WriteLine("by id: " + reminders.GetReminder(leave.ReminderID).Subject);
            // Company C1 holds VAT and payslips. Leave belongs to C2.
            Print("company C1", reminders.GetAllRemindersByCompanyID("C1", true));
            Print("employee E2", reminders.GetAllRemindersByEmployeeID("E2", true));
            Print("C1, any employee, Payroll", reminders.GetRemindersPerCategory("C1", null, payroll.CategoryID, false));
            Print("due", reminders.GetAllDueReminders(false));
            Console.WriteLine("due count: " + reminders.DueRemindersCount);
            // No null check here, because two reminders have past due dates at this point. After
            // VAT is completed below, the result is checked for null before use.
            Console.WriteLine("to show: " + reminders.GetReminderToShow(true).Subject);

            Window("reminders window", reminders.ShowRemindersWindow);
            Window("static categories window", reminders.ShowStaticCategoriesWindow);
            // Snoozed for 10 minutes after being shown: not due until then.
            payslips.Snooze = reminders.GetSnoozeByMin(10);
            // LastReminded is set together with Snooze; the snooze period is meant to count from
            // this moment.
            payslips.LastReminded = DateTime.Now;
            // The changes to payslips and vat stay on the local objects until UpdateReminder
            // stores them, so each counts and queries only after its update.
            reminders.UpdateReminder(payslips);
            Console.WriteLine("payslips snoozed for " + reminders.GetSnooze(payslips.SnoozeID).Description + "; due count: " + reminders.DueRemindersCount);
            vat.Status = Kernal.NotifierFunc.Reminders.Status.Completed;
            reminders.UpdateReminder(vat);
            // GetReminderToShow is called twice, once for the null test and once for the subject.
            Console.WriteLine("VAT completed; due count: " + reminders.DueRemindersCount + ", to show: " + (reminders.GetReminderToShow(true) == null ? "none" : reminders.GetReminderToShow(true).Subject));
            tax.CategoryName = "Tax returns";
            reminders.UpdateCategory(tax);
            // The category is looked up again by id and by its new name, to show the rename was
            // stored.
            Console.WriteLine("category renamed: " + reminders.GetCategory(tax.CategoryID).CategoryName + ", by name: " + reminders.GetCategoryByName("Tax returns").CategoryID);


            Console.WriteLine("deleted leave: " + reminders.DeleteReminder(leave.ReminderID));
            // Deletes the same id a second time, so the printed result shows how a missing
            // reminder is reported.
            Console.WriteLine("deleted it again: " + reminders.DeleteReminder(leave.ReminderID));
            // The company delete runs before the employee delete. By then leave, E2's only
            // reminder, is already gone.
            Console.WriteLine("deleted company C1's: " + reminders.DeleteAllCompanyReminders("C1") + ", employee E2's: " + reminders.DeleteAllEmployeeReminders("E2"));
            // Deletes Payroll and then counts what is left, so the output shows how a category
            // delete and the reminders still in the store fit together.
            Console.WriteLine("deleted category Payroll: " + reminders.DeleteCategory(payroll.CategoryID) + "; reminders left: " + reminders.GetAllReminders(true).Length);
        }

        /// <summary>
        /// Reads the settings, changes five values, and saves them. It then calls RefreshSettings
        /// before the second read, so the values printed are those read again after the save rather
        /// than the object just edited.
        /// </summary>
        public static void Settings(string[] args)
        {
            UseDataFolder(args);
            Settings settings = new Settings();
            SettingsDefinition current = settings.CurrentUserSettings;
            Console.WriteLine("reminders every {0} min, feeds every {1} min, reminders on: {2}, system proxy: {3}", current.PollRemindersInterval, current.PollFeedsInterval, current.EnableReminders, current.ProxyUseSystemProxy);
            current.EnableReminders = true;
            current.PollRemindersInterval = 15;
            current.ProxyUseSystemProxy = false;
            current.ProxyServer = "proxy.example";
            current.ProxyPort = 3128;
            settings.UpdateUserSettings(current);
            settings.RefreshSettings();
            SettingsDefinition saved = settings.CurrentUserSettings;
            Console.WriteLine("read back: reminders every {0} min, reminders on: {1}, proxy {2}:{3}", saved.PollRemindersInterval, saved.EnableReminders, saved.ProxyServer, saved.ProxyPort);
            Window("options window", settings.ShowOptionsWindow);
            Window("account log window", settings.ShowAccountLogWindow);
            Window("credit check log window", settings.ShowCreditCheckLogWindow);
            Window("ID verification log window", settings.ShowIDVerificationLogWindow);
        }

        /// <summary>
        /// Runs and stops the notifier. It then registers it for the user's start-up, checks,
        /// unregisters, and checks again, so the two registration checks bracket the unregister
        /// call.
        /// </summary>
        public static void Notifier(string[] args)
        {
            UseDataFolder(args);
            Notifier notifier = new Notifier();
            Console.WriteLine("program folder: " + notifier.ProgramDirectory);
            Console.WriteLine("data folder: " + notifier.DataDirectory);
            // OldDataDirectory can be null, and "none" is printed then.
            Console.WriteLine("old data folder: " + (notifier.OldDataDirectory ?? "none"));
            Console.WriteLine("current folder: " + notifier.CurrentDirectory);
            Console.WriteLine("uninstall: ends " + notifier.UninstallProcesses + ", runs " + notifier.UninstallCommands);
            Console.WriteLine("enabled: " + notifier.IsEnabled);
            Console.WriteLine("run: " + notifier.RunNotifier());
            Console.WriteLine("status: " + notifier.NotifierStatus + ", running: " + notifier.IsRunningInstance());
            Console.WriteLine("stop: " + notifier.StopNotifier());
            Console.WriteLine("register for the user's start-up: " + notifier.RegisterForStartUp(Kernal.NotifierFunc.Notifier.AutoRunFor.CurrentUser));
            Console.WriteLine("registered for the user: " + notifier.IsStartUpShellRegistered(Kernal.NotifierFunc.Notifier.AutoRunFor.CurrentUser));
            Console.WriteLine("unregister: " + notifier.UnRegisterFromStartUp());
            Console.WriteLine("registered for the user: " + notifier.IsStartUpShellRegistered(Kernal.NotifierFunc.Notifier.AutoRunFor.CurrentUser));
        }

        /// <summary>
        /// Starts the HTTP service on a port it reports as free, drives the windows and calls
        /// through Control, requests a path the service does not serve, and stops the service.
        /// RefreshSettings is called once more on a new Control after the stop, to show the result
        /// with no listener.
        /// </summary>
        public static void Http(string[] args)
        {
            UseDataFolder(args);
            HttpServiceCOM service = new HttpServiceCOM();
            // Every message the service raises while running is echoed, indented under the step
            // that caused it.
            service.MessageReceived += message => Console.WriteLine("  service message: " + message);
            int port = service.FreePort;
            service.StartHttpService(port);
            Console.WriteLine("service on port " + port + ", running: " + service.IsListnerRunning);
            Control control = new Control();
            Console.WriteLine("refresh settings: " + control.RefreshSettings());
            // Wrapped in lambdas so the Control calls fit Window's Action parameter whatever they
            // return.
            Window("options window", () => control.ShowOptionsWindow());
            Window("proxy window", () => control.ShowProxyWindow());
            Window("reminders window", () => control.ShowRemindersWindow());
            Window("static categories window", () => control.ShowStaticCategoriesWindow());
            Window("feeds window", () => control.ShowFeedsWindow());
            Window("account log window of product 1", () => control.ShowAccountLogWindow(1));
            Console.WriteLine("licence sync (refused): " + control.SyncFlex());
            try
            {
                // Only WebException is caught here. Any other exception from GetData ends the job
                // before the service is stopped.
                new RemoteCom().GetData("NoSuchPath");
            }
            catch (System.Net.WebException ex)
            {
                Console.WriteLine("a path the service does not serve: " + ex.Message);
            }
            service.StopHttpService();
            Console.WriteLine("stopped, running: " + service.IsListnerRunning + "; refresh settings: " + new Control().RefreshSettings());
        }

        /// <summary>
        /// Prints the new-feed count, saves three news items straight into the feeds table, and
        /// adds an RSS filter for Partner twice. It then compares counts for the filter, for single
        /// product names, for a list and for an unknown name, before and after the feeds window is
        /// shown.
        /// </summary>
        public static void Feeds(string[] args)
        {
            UseDataFolder(args);
            Feeds feeds = new Feeds();
            Console.WriteLine("new feeds: " + feeds.NewFeedsCount);
            // The feed poll's part: three news items land in the feeds table.
            foreach (string[] item in new[] { new[] { "Partner", "Partner 2024 update" }, new[] { "Partner", "Year-end tips" }, new[] { "Payroll", "New tax tables" } })
                Kernal.NotifierFunc.Feeds.FeedsTable.Save(new Feed { FeedID = Guid.NewGuid().ToString(), ProductName = item[0], Title = item[1], Description = item[1] + ".", Link = "http://localhost/news", PubDate = DateTime.Now, IsNew = true });
            Settings settings = new Settings();
            // Both calls use product 15 and the same serial number, differing only in version, so
            // the printed RssRowFilter shows how a repeated product name is handled.
            settings.AddUserRSSFilter(15, "Partner", "17.1", "SN-15-0001");
            settings.AddUserRSSFilter(15, "Partner", "17.2", "SN-15-0001");
            Console.WriteLine("RSS filter after adding Partner twice: " + settings.CurrentUserSettings.RssRowFilter);
            Console.WriteLine("feed updates on: " + feeds.FeedsUpdateEnabled);
            // "Partner,Payroll" passes two names in one comma-separated string. "Evolution" is a
            // name none of the saved items carries.
            Console.WriteLine("new feeds of the filter (Partner): " + feeds.NewFeedsCount + ", of Payroll: " + feeds.GetNewFeedsCount("Payroll") + ", of both: " + feeds.GetNewFeedsCount("Partner,Payroll") + ", of none: " + feeds.GetNewFeedsCount("Evolution"));
            Window("feeds window", feeds.ShowFeedsWindow);
            // Counted again after the window has closed, so the output shows whether viewing the
            // feeds changed their new state.
            Console.WriteLine("new feeds after the window: " + feeds.NewFeedsCount + ", of Payroll: " + feeds.GetNewFeedsCount("Payroll"));
        }

        /// <summary>
        /// Adds, lists, updates and deletes records in three stores. A record that was just read is
        /// passed back to AddUpdateCustomer, and the first customer is deleted by its key.
        /// </summary>
        public static void Xid(string[] args)
        {
            UseDataFolder(args);
            Customers customers = new Customers();
            customers.AddUpdateCustomer(new Customer());
            customers.AddUpdateCustomer(new Customer());
            Console.WriteLine("customers: " + string.Join(", ", customers.GetAllCustomers().Select(c => c.PkCustomerID)));
            customers.AddUpdateCustomer(customers.GetAllCustomers()[0]);
            customers.DeleteCustomer(customers.GetAllCustomers()[0].PkCustomerID);
            Console.WriteLine("after update and delete: " + string.Join(", ", customers.GetAllCustomers().Select(c => c.PkCustomerID)));
            try
            {
                // Only KeyNotFoundException is caught here. Any other exception from this delete
                // ends the job.
                customers.DeleteCustomer(999);
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                Console.WriteLine("delete of a missing record: " + ex.Message);
            }
            Payslips payslips = new Payslips();
            payslips.AddUpdatePayslip(new Payslip());
            payslips.AddUpdatePayslip(new Payslip());
            Console.WriteLine("payslips: " + string.Join(", ", payslips.GetAllPayslips().Select(p => p.PkPayslipID)));
            ClientAccesses accesses = new ClientAccesses();
            accesses.AddUpdateClientAccess(new ClientAccess());
            accesses.AddUpdateClientAccess(new ClientAccess());
            // Index 1 needs at least two client accesses in the store, which the two adds just
            // before it provide.
            accesses.DeleteClientAccess(accesses.GetAllClientAccesss()[1].PkClientAccessID);
            Console.WriteLine("client accesses: " + string.Join(", ", accesses.GetAllClientAccesss().Select(a => a.PkClientAccessID)));
        }

        /// <summary>
        /// Makes no data folder: the job only computes codes. The EmailOTP object just holds the
        /// values passed to GenerateOTP, and nothing here sends it.
        /// </summary>
        public static void Otp(string[] args)
        {
            TOTP totp = new TOTP();
            EmailOTP request = new EmailOTP { SiteCode = "SITE-0042", OtpLength = 6, StepSize = 60, User = "clerk", Emails = "clerk@localhost", Subject = "Your code", FromDisplayName = "SelmeVia" };
            DateTime now = DateTime.Now;
            OTPResultPackage code = totp.GenerateOTP(request.SiteCode, now, request.OtpLength, request.StepSize, TOTP.StepType.CurrentStep);
            Console.WriteLine("code {0} ({1}), valid until {2:HH:mm:ss}", code.OTP, code.OTPType, code.ValidUntil);
            foreach (TOTP.StepType step in new[] { TOTP.StepType.CurrentStep, TOTP.StepType.PreviouStep, TOTP.StepType.FutureStep })
            {
                string other = totp.GenerateOTP(request.SiteCode, now, request.OtpLength, request.StepSize, step).OTP;
                // Each step's code, taken at the first instant, is compared with a current-step
                // code taken again at this moment. The output therefore shows which step's code
                // would pass as current now.
                Console.WriteLine("code of the {0}: {1}, accepted: {2}", step, other, other == totp.GenerateOTP(request.SiteCode, DateTime.Now, request.OtpLength, request.StepSize, TOTP.StepType.CurrentStep).OTP);
            }
            // The same time, length and step are used with a different site code, so only the
            // secret changes between the two codes.
            Console.WriteLine("another secret's code accepted: " + (totp.GenerateOTP("SITE-0043", now, 6, 60, TOTP.StepType.CurrentStep).OTP == code.OTP));
            // Uses 8 digits and a 30-second step instead of the request's 6 and 60.
            Console.WriteLine("8 digits: " + totp.GenerateOTP(request.SiteCode, now, 8, 30, TOTP.StepType.CurrentStep).OTP);
        }

        /// <summary>
        /// Adds two products, then adds product 15 again with a new version and comment, and lists
        /// what is stored. Product 15 is then given a later sync date followed by an earlier one.
        /// Finally the date is read back for it and for product 99, which was never added.
        /// </summary>
        public static void Products(string[] args)
        {
            UseDataFolder(args);
            SysProducts products = new SysProducts();
            products.AddUpdateProduct(15, "SN-15-0001", "17.1", "Partner");
            products.AddUpdateProduct(3, "SN-03-0002", "5.2", "Payroll");
            products.AddUpdateProduct(15, "SN-15-0001", "17.2", "Partner, updated");
            foreach (SysProduct product in products.GetAllSysProducts())
                Console.WriteLine("product {0} serial {1} version {2} ({3}) synced to {4:yyyy-MM-dd}", product.ProductID, product.SerialNo, product.AppVersion, product.Comment, product.MaxSyncDateCreated);
            products.UpdateSysProductMaxSyncDate(15, new DateTime(2024, 3, 1));
            products.UpdateSysProductMaxSyncDate(15, new DateTime(2024, 1, 1));
            // The printed label says an older date is ignored, and the two reads show the stored
            // date for product 15 and the value returned for an unknown id.
            Console.WriteLine("product 15 synced to {0:yyyy-MM-dd} (an older date is ignored); product 99: {1:yyyy-MM-dd}", products.GetMaxSyncDateCreated(15), products.GetMaxSyncDateCreated(99));
        }
    }
}
