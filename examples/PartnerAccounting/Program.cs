// The host's part: the accounting program creates these COM classes, gives them its connection to
// the company database, sets its literals and calls the entry method. Usage (from
// bin/PartnerAccounting, with the company database stand-in started by
// stubs/PastelCompanyDb/start.sh, whose shim port PASTEL_SHIM_PORT names; windows under Xvfb):
//   PartnerAccounting.exe setup          writes company.sql: customers, templates, contracts, items
//   PartnerAccounting.exe schedules      edit schedules (templates)
//   PartnerAccounting.exe contracts CODE a customer's contracts
//   PartnerAccounting.exe scheduled      all contracts
//   PartnerAccounting.exe link           link and unlink customers to a schedule
//   PartnerAccounting.exe generate       generate the invoices of the due contracts
//   PartnerAccounting.exe renumber       renumber duplicate recurring invoice numbers
//   PartnerAccounting.exe deletetemp     delete this user's temporary invoices
//   PartnerAccounting.exe inventory      the inventory listing
//   PartnerAccounting.exe deletelist     the inventory delete list
//   PartnerAccounting.exe capture FOLDER the capture approval window over a company folder
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.Pastel.Partner.Accounting;
using Sage.Pastel.Partner.Shared;

namespace PartnerAccounting
{
    /// <summary>
    /// Command-line host for the accounting example: Main picks a job from the first argument,
    /// builds the components that job needs, runs them and prints the resulting tables. The other
    /// members supply settings and literal arrays.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Read once when the class is first used, so the port comes from the environment as it
        /// stood at startup, with 3317 when the variable is absent. Capture passes this same string
        /// to the capture window.
        /// </summary>
        public static readonly string CompanyDatabase = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=" +
            (Environment.GetEnvironmentVariable("PASTEL_SHIM_PORT") ?? "3317") + ";Database=pastel;Uid=pastel;Pwd=pastel";
        /// <summary>
        /// One fixed user id is shared by the recurring invoices, the capture window and its rows,
        /// and the temporary invoice delete.
        /// </summary>
        public const int UserId = 1;

        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment for the windows and
        /// dialogs the jobs open.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no arguments the schedules job runs. The contracts and capture jobs read a
            // second argument, so they need one.
            string job = args.Length > 0 ? args[0] : "schedules";
            // Delete list and capture return before any connection is made. The first works on
            // in-memory items only, and the second reaches its data through the company folder and
            // the connection string itself.
            if (job == "deletelist") return DeleteList();
            if (job == "capture") return Capture.Run(args[1]);

            // Every remaining job shares this one connection object.
            var db = new PastelDatabaseConnection();
            db.DatabaseType = enmDatabaseType.dbtPervasive;
            db.ConnectionString = CompanyDatabase;
            // Setup runs the script and reports two row counts as a check, returning before the
            // recurring invoices object is built.
            if (job == "setup")
            {
                db.ExecuteScript("company.sql");
                Console.WriteLine("Contracts: " + db.RecordCount("Select * From CustomerContracts") + ", items: " + db.RecordCount("Select * From Inventory"));
                return 0;
            }
            // The inventory listing needs only the connection, and the component is disposed after
            // its window returns.
            if (job == "inventory")
            {
                var inventory = new Inventory();
                inventory.DatabaseConnection = db;
                inventory.ShowInventoryListing();
                inventory.Dispose();
                return 0;
            }

            // Built only for the recurring-invoice jobs, with every setting and literal array in
            // place before any of its windows opens.
            RecurringInvoices recurring = NewRecurringInvoices(db);
            switch (job)
            {
                case "schedules": recurring.ShowEditInvoiceSchedulesForm(); break;
                // args[1] is the customer code whose contracts are shown.
                case "contracts": recurring.ShowEditCustomerScheduledInvoicesForm(args[1]); break;
                case "scheduled": recurring.EditScheduledInvoices(false, 1000); break;
                case "link": recurring.ShowLinkUnlinkScheduledInvoicesForm(0); break;
                // Generate and renumber print the value the call returns; deletetemp removes the
                // temporary invoices of UserId only.
                case "generate": Console.WriteLine("Generated: " + recurring.ShowGenerateContractInvoices()); break;
                case "renumber": Console.WriteLine("Renumbered: " + recurring.RenumberDuplicateRecurringInvoiceNumbers()); break;
                case "deletetemp": recurring.DeleteTempRecurringInvoices(UserId); break;
                // An unknown job prints a message and exits with 1, skipping the table listing.
                default: Console.WriteLine("Unknown job " + job); return 1;
            }
            // After any recurring job the templates, contracts and invoice headers are printed, so
            // the effect of the window or call can be read on the console. Interval is in
            // backquotes because INTERVAL is a reserved word in this SQL dialect.
            Print(db, "Select Id, Description, Invoice, `Interval`, Recur, BillDay, RecurMax From ContractTemplates ORDER BY Id");
            Print(db, "Select Id, CustCode, TemplateId, NextDate, LastInvoice, LastInvoiceDate, NumInvoices, InvoicesLeft, Status, Reference From CustomerContracts ORDER BY Id");
            Print(db, "Select DocumentNumber, UserId, CustomerCode, DocumentDate, OrderNumber, SalesmanCode From HistoryHeader ORDER BY UserId, DocumentNumber");
            // The component is disposed only after the listing, which reads through db alone.
            recurring.Dispose();
            return 0;
        }

        /// <summary>
        /// Creates a recurring invoices component on the given connection and sets the user, date
        /// and currency formats, decimal places, an empty help path and five literal arrays. The
        /// caller owns the returned object and disposes it.
        /// </summary>
        public static RecurringInvoices NewRecurringInvoices(PastelDatabaseConnection db)
        {
            var recurring = new RecurringInvoices();
            recurring.DatabaseConnection = db;
            recurring.UserId = UserId;
            // The date format puts the day first, then the month, then the four-digit year.
            recurring.PastelDateFormat = "dd/MM/yyyy";
            recurring.HomeCurrencyFormat = ",2 R .";
            recurring.QtyDecimals = 2;
            recurring.SellDecimals = 2;
            recurring.HelpFilePath = string.Empty;
            // 180 slots cover the highest key, 177; every index without a text, such as 0 or 14,
            // holds the placeholder "Literal n".
            string[] general = Literals(RecurringLiterals, 180);
            // Days start at Sunday, the same order as DayOfWeek, where Sunday is 0.
            string[] days = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            string[] months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
            string[] recurrences = { "Daily", "Weekly", "Monthly", "Yearly" };
            string[] intervals = { "day(s)", "week(s)", "month(s)", "year(s)" };
            // The setters take their arrays by ref, and C# accepts only variables as ref
            // arguments, hence the locals above.
            recurring.SetGeneralLiterals(ref general);
            recurring.SetDayNameLiterals(ref days);
            recurring.SetMonthNameLiterals(ref months);
            recurring.SetRecurrenceLiterals(ref recurrences);
            recurring.SetIntervalNameLiterals(ref intervals);
            return recurring;
        }

        /// <summary>
        /// Runs the inventory delete list without a database. Five in-memory items with different
        /// usage flags are added and the window is shown. Afterwards the choice, the counts and the
        /// selected items are printed.
        /// </summary>
        private static int DeleteList()
        {
            var usage = new InventoryUsage();
            // Texts are set one key at a time here rather than as a full array, so no placeholder
            // texts are built for this component.
            foreach (var l in UsageLiterals) usage.SetLiteral(l.Key, l.Value);
            // BREAD has recent history and stock on hand; DRILL, FLOUR and SPARE are marked
            // Deletable; OLDBUN has an open batch and a snapshot; SPARE is also blocked and has no
            // last transaction date set.
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "BREAD", Description = "White bread", LastTransDate = DateTime.Today.AddDays(-3), History = true, TotalOnHand = 12 });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "DRILL", Description = "Drill hire", LastTransDate = new DateTime(2020, 5, 1), History = true, Deletable = true });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "FLOUR", Description = "Cake flour 10kg", LastTransDate = new DateTime(2019, 2, 1), RecurringInvoice = true, Deletable = true });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "OLDBUN", Description = "Old buns", LastTransDate = new DateTime(2018, 7, 1), OpenBatch = true, Snapshot = true });
            usage.AddInventoryUsageItem(new InventoryUsageT { ItemCode = "SPARE", Description = "Spare item", Deletable = true, Blocked = true });
            // yearStart minus one day is the last day of the previous calendar year, passed as
            // both date arguments.
            DateTime yearStart = new DateTime(DateTime.Today.Year, 1, 1);
            bool chosen = usage.ShowInventoryDeleteList(yearStart.AddDays(-1), yearStart.AddDays(-1), "SPARE");
            Console.WriteLine("Chosen: " + chosen + ", items: " + usage.InventoryItemCount + ", selected: " + usage.SelectedItemCount);
            // The guard keeps MoveFirst off a null or empty recordset; the loop then walks every
            // selected row until EOF.
            ADODB.Recordset items = usage.SelectedItems;
            if (items != null && items.RecordCount > 0)
                for (items.MoveFirst(); !items.EOF; items.MoveNext())
                    Console.WriteLine(items.Fields["ItemCode"].Value + " | " + items.Fields["Description"].Value);
            return 0;
        }

        /// <summary>
        /// Runs one query into a new table and prints each row on one line. Dates print as
        /// yyyy-MM-dd; other values go through ToString with padding trimmed, so a DBNull cell
        /// prints empty. A blank line follows each table.
        /// </summary>
        private static void Print(PastelDatabaseConnection db, string sql)
        {
            foreach (DataRow r in db.FillNewDataTable(sql).Rows)
                Console.WriteLine(string.Join(" | ", r.ItemArray.Select(v => v is DateTime d ? d.ToString("yyyy-MM-dd") : v.ToString().Trim())));
            Console.WriteLine();
        }

        /// <summary>
        /// Returns an array of exactly count texts by index: keys in the dictionary give their
        /// text, every other index gets "Literal " plus the index, and keys at or above count are
        /// dropped. With count 180, index 1 holds "New" and index 0 holds "Literal 0".
        /// </summary>
        public static string[] Literals(Dictionary<int, string> texts, int count)
        {
            var result = new string[count];
            for (int i = 0; i < count; i++) result[i] = texts.ContainsKey(i) ? texts[i] : "Literal " + i;
            return result;
        }

        /// <summary>The host's language texts for the recurring invoices, by index.</summary>
        public static readonly Dictionary<int, string> RecurringLiterals = new Dictionary<int, string>
        {
            { 1, "New" }, { 2, "Edit" }, { 3, "Delete" }, { 4, "Exit" }, { 5, "<None>" }, { 6, "Accept" }, { 7, "Cancel" },
            { 8, "Days" }, { 9, "Weeks" }, { 10, "Months" }, { 11, "Years" }, { 12, "Last day" }, { 13, "-" },
            { 15, "Save and Close" }, { 16, "Undo All" }, { 17, "Drag a column here to group by it" }, { 18, "Schedule" },
            { 21, "Invoice Schedules" }, { 22, "Schedule" }, { 23, "Description" }, { 25, "Description:" },
            { 26, "Recurring Invoice" }, { 27, "Recurs every" }, { 28, "On" }, { 29, "Invoice Schedule" }, { 30, "Select a Customer" },
            { 33, "Interval" }, { 34, "Max Invoices" }, { 40, "Enter a description for this schedule." },
            { 41, "Enter the recurring invoice." }, { 42, "A schedule with this description exists." },
            { 47, "The recurring invoice does not exist." }, { 48, "The schedule is used by customers and cannot be deleted." },
            { 49, "Delete this schedule?" }, { 50, "<Default from customer>" }, { 51, "The contract cannot be deleted." },
            { 53, "Delete the scheduled invoice of" }, { 55, "Remove" }, { 57, "Scheduled Invoices" }, { 58, "Customer" },
            { 59, "{0} scheduled invoice(s) removed." }, { 60, "{0} scheduled invoice(s) added." }, { 61, "Recurring Invoices" },
            { 62, "Scheduled Invoice" }, { 63, "Number" }, { 65, "Actions" }, { 66, "Choose a schedule." },
            { 67, "Create Invoices" }, { 68, "Select Next Invoice Date" }, { 69, "Deselect All" }, { 70, "Select Highlighted" },
            { 71, "Deselect Highlighted" }, { 72, "Select Group" }, { 73, "Deselect Group" }, { 74, "Group by Date and Schedule" },
            { 75, "Cancel Grouping" }, { 76, "Selection" }, { 77, "Grouping" }, { 78, "Create the invoices of the selected contracts?" },
            { 79, "Create Invoices" }, { 80, "Link and Unlink Scheduled Invoices" }, { 81, "Link" }, { 82, "Unlink" },
            { 83, "Group by Category" }, { 84, "Choose a schedule." }, { 85, "Every" }, { 86, "{0} {1} customer(s) {2} '{3}'?" },
            { 87, "Remove" }, { 89, "Add" }, { 91, "No customers are selected." }, { 92, "Link" }, { 93, "The customer already has this schedule." },
            { 94, "No contracts are selected." }, { 95, "Some contracts could not be invoiced." }, { 96, "contract(s) in error." },
            { 97, "to" }, { 98, "from" }, { 99, "{0} customer(s) already on the schedule were skipped." },
            { 100, "Total" }, { 101, "Inclusive" }, { 102, "Item Code" }, { 103, "Description" }, { 104, "Quantity" },
            { 105, "Document" }, { 106, "Schedule" }, { 107, "Customers" }, { 108, "Schedule" }, { 109, "First Invoice" },
            { 110, "Reference" }, { 111, "Sales Code" }, { 112, "Invoices" }, { 113, "Code" }, { 114, "Customer" },
            { 115, "Start Date" }, { 116, "Invoices Left" }, { 117, "Next Date" }, { 118, "Schedule" }, { 119, "Select" },
            { 120, "Next Invoice" }, { 121, "Last Invoice" }, { 122, "Invoices" }, { 123, "End Date" }, { 124, "Blocked" },
            { 126, "Customer {0} does not exist." }, { 127, "Generate Scheduled Invoices" }, { 128, "<AUTO>" },
            { 131, "The date is not in the current range of periods." }, { 132, "The customer is blocked." },
            { 133, "A sales code is required." }, { 134, "{0} invoice(s) created." }, { 135, "Keep the {0} invoice(s) created?" },
            { 136, "Code" }, { 137, "Value" }, { 138, "Feedback" }, { 139, "The sales code is blocked." },
            { 140, "Recurring Invoices" }, { 141, "Scheduled Invoices" }, { 142, "Choose a customer." },
            { 143, "Contracts in Error" }, { 144, "Choose one row only." }, { 145, "Perpetual" }, { 147, "Anniversary" },
            { 148, "n/a" }, { 149, "Customer {0} is a foreign currency or cash account." },
            { 150, "The recurring invoice must be in the home currency." }, { 151, "Export" }, { 152, "Print" },
            { 153, "Export" }, { 154, "The date must fall on day {0} of the month." }, { 155, "The date must fall on a {0}." },
            { 156, "The date must be the last day of the month." }, { 157, "Available" }, { 158, "Billed" },
            { 159, "Sales Person" }, { 160, "Category" }, { 161, "Created On" }, { 162, "User Defined 1" },
            { 163, "User Defined 2" }, { 164, "User Defined 3" }, { 165, "User Defined 4" }, { 166, "User Defined 5" },
            { 167, "Change Reference" }, { 168, "Reference:" }, { 169, "Increment" },
            { 170, "This schedule has invoices in a batch not yet kept." }, { 171, "Change Reference" },
            { 172, "Highlight the contracts first." }, { 173, "Save the changed references?" }, { 174, "Select All" },
            { 175, "Customer {0} is a cash account." }, { 176, "Customer" }, { 177, "Billed contracts cannot be changed." },
        };

        /// <summary>The host's language texts for the inventory delete list, by index.</summary>
        public static readonly Dictionary<int, string> UsageLiterals = new Dictionary<int, string>
        {
            { 2, "Delete Inventory Items" }, { 3, "OK" }, { 4, "All Items" }, { 5, "Cancel" }, { 6, "Cancel Grouping" },
            { 7, "Deletable Items Only" }, { 8, "Deselect All" }, { 9, "Help" }, { 10, "Last Used Before" },
            { 11, "Drag a column here to group by it" }, { 12, "Item Code" }, { 13, "Description" }, { 14, "Last Trans" },
            { 15, "History" }, { 16, "Manufacturing" }, { 17, "Kit Items" }, { 18, "Customer Discount" }, { 19, "Serial Item" },
            { 20, "Preferred Supplier" }, { 21, "Open Batch" }, { 22, "Snapshot" }, { 23, "Notes" }, { 24, "Total On Hand" },
            { 25, "Deletable" }, { 26, "Selected" }, { 27, "This item is still in use and cannot be deleted." },
            { 28, "The replacement item cannot be deleted." }, { 29, "Delete Inventory Items" }, { 30, "Deselect Highlighted" },
            { 31, "Quick Filters" }, { 32, "Grouping and Selection" }, { 65, "Choose a date before the current financial year." },
            { 67, "No items are selected." }, { 75, "Recurr. Inv" }, { 76, "Excel Workbook (*.xlsx)|*.xlsx" },
            { 77, "Save to Excel" }, { 78, "Export" }, { 79, "Exported. Open the file?" }, { 80, "Unable to open {0}: {1}" },
            { 81, "Blocked" },
        };
    }
}
