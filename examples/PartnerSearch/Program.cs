// The host's part: the accounting program creates these COM classes, sets what it sets and calls
// the entry method. Usage (from bin/PartnerSearch, with the company database stand-in started by
// stubs/PastelCompanyDb/start.sh, whose shim port PASTEL_SHIM_PORT names; windows under Xvfb):
//   PartnerSearch.exe search [connection string]   seeds company.sql, shows the customer search
//   PartnerSearch.exe db [connection string]       script, fill, procedure, identity
//   PartnerSearch.exe encrypt TEXT KEY             NorsaTo.Encrypt
//   PartnerSearch.exe backup FOLDER PATTERN FILE   BackupRestore.Backup
using System;
using System.Collections.Generic;
using System.Data;
using Sage.Pastel.Partner.Shared;

namespace PartnerSearch
{
    /// <summary>
    /// Command-line host for the search example. Encrypt and backup run without a database. The db
    /// and search jobs run the company script first, then exercise the connection or open the
    /// customer search window.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Same default as the accounting host, read once when the class is first used; a second
        /// command-line argument overrides it for db and search.
        /// </summary>
        private static readonly string CompanyDatabase = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=" +
            (Environment.GetEnvironmentVariable("PASTEL_SHIM_PORT") ?? "3317") + ";Database=pastel;Uid=pastel;Pwd=pastel";

        /// <summary>
        /// Windows Forms needs an STA main thread for the search window.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no arguments the search job runs.
            string job = args.Length > 0 ? args[0] : "search";
            if (job == "encrypt")
            {
                // Prints the result of encrypting args[1] with args[2], so both must be given.
                Console.WriteLine(new NorsaTo().Encrypt(args[1], args[2]));
                return 0;
            }
            if (job == "backup")
            {
                // Backs up folder args[1] with pattern args[2] into args[3], and turns the result
                // into the exit code: 0 on success and 1 on failure.
                bool done = new BackupRestore().Backup(args[1], args[2], args[3]);
                Console.WriteLine(done ? "Backed up to " + args[3] : "Backup failed");
                return done ? 0 : 1;
            }

            var db = new PastelDatabaseConnection();
            db.DatabaseType = enmDatabaseType.dbtPervasive;
            db.ConnectionString = args.Length > 1 ? args[1] : CompanyDatabase;
            // The script runs before both db and search, so either job works on the rows it
            // leaves.
            db.ExecuteScript("company.sql");
            if (job == "db") return Database(db);

            // Master rows come from CustomerMaster and detail rows from HistoryHeader, linked by
            // CustomerCode on both sides; TopN is 4 and export is allowed.
            var search = new Search();
            search.DatabaseConnection = db;
            search.UserId = 1;
            search.SearchType = 1;
            search.Criteria.MasterViewName = "CustomerMaster";
            search.Criteria.DetailViewName = "HistoryHeader";
            search.Criteria.KeyColumnName = "CustomerCode";
            search.Criteria.ForeignKeyColumnName = "CustomerCode";
            search.Criteria.DescriptionColumnName = "CustomerDesc";
            search.Criteria.OrderByClause = "CustomerCode";
            search.Criteria.OrderByColumnName = "CustomerCode";
            search.Criteria.TopN = 4;
            search.Criteria.AllowExport = true;
            // Four master columns and four detail columns, each given a database column and a
            // caption; the boolean flags are passed as they stand.
            search.AddMasterColumn(search.NewSearchColumn("CustomerCode", "Code", true, true, true, false));
            search.AddMasterColumn(search.NewSearchColumn("CustomerDesc", "Name", true, true, true, false));
            search.AddMasterColumn(search.NewSearchColumn("Telephone", "Telephone", true, true, false, false));
            search.AddMasterColumn(search.NewSearchColumn("Balance", "Balance", true, true, false, true));
            search.AddDetailColumn(search.NewSearchColumn("DocumentNumber", "Document", true, false, false, false));
            search.AddDetailColumn(search.NewSearchColumn("CustomerCode", "Customer", true, false, false, false));
            search.AddDetailColumn(search.NewSearchColumn("DocumentDate", "Date", true, false, false, false));
            search.AddDetailColumn(search.NewSearchColumn("OrderNumber", "Reference", true, false, false, false));
            search.Language.FormCaption = "Customers";

            // The window blocks until it is closed and returns a code; the description and the
            // four button flags are read after it.
            string code = search.ShowSearchForm(true);
            Console.WriteLine("Returned: " + code);
            Console.WriteLine("Description: " + search.Description);
            Console.WriteLine("Cancel: " + search.CancelClicked + ", Enquiry: " + search.EnquiryClicked + ", Add: " + search.AddClicked + ", Modify: " + search.ModifyClicked);
            // ErrorText is printed only when it is not empty.
            if (search.ErrorText != string.Empty) Console.WriteLine("Error: " + search.ErrorText);
            search.Dispose();
            return 0;
        }

        /// <summary>
        /// Reads three customers, counts all of them and copies one document through a stored
        /// procedure. It then inserts into a helper table and reads the row back by its new
        /// identity, disposing the connection at the end.
        /// </summary>
        private static int Database(PastelDatabaseConnection db)
        {
            DataTable customers = db.FillNewDataTable("Select Top 3 CustomerCode, CustomerDesc, Balance From CustomerMaster ORDER BY CustomerCode");
            foreach (DataRow r in customers.Rows) Console.WriteLine(string.Join(" | ", r.ItemArray));
            Console.WriteLine("Customers: " + db.RecordCount("Select * From CustomerMaster"));

            // Parameters are matched by name. Document REC001 is copied for customer BLU001 with
            // the new reference "Copied", under user 1 and period 1, dated today.
            var parameters = new List<ProcedureParameter>
            {
                new ProcedureParameter { Name = "SourceDocNum", Value = "REC001" },
                new ProcedureParameter { Name = "NewDocNum", Value = "01$00000" },
                new ProcedureParameter { Name = "NewCustCode", Value = "BLU001" },
                new ProcedureParameter { Name = "NewRef", Value = "Copied" },
                new ProcedureParameter { Name = "UserID", Value = 1 },
                new ProcedureParameter { Name = "Salesman", Value = "" },
                new ProcedureParameter { Name = "Period", Value = 1 },
                new ProcedureParameter { Name = "DDate", Value = DateTime.Today },
                new ProcedureParameter { Name = "ClosingDate", Value = DateTime.Today },
                new ProcedureParameter { Name = "ID", Value = 0 },
            };
            db.ExecuteStoredProcedure("spCopyDocument", parameters);
            // Rows[0] takes the first HistoryHeader row of user 1, so at least one such row must
            // exist after the copy.
            DataRow copy = db.FillNewDataTable("Select DocumentNumber, CustomerCode, OrderNumber From HistoryHeader WHERE UserId = 1").Rows[0];
            Console.WriteLine("Copied document: " + string.Join(" | ", copy.ItemArray));

            // IF NOT EXISTS lets the table survive between runs, so each run adds one more row and
            // gets a higher identity.
            db.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS ExampleNotes (Id INT AUTO_INCREMENT PRIMARY KEY, Note CHAR(40))");
            db.ExecuteNonQuery("INSERT INTO ExampleNotes (Note) VALUES ('written by the example')");
            // GetIdentity is called right after the insert on the same connection, and the id it
            // returns selects the row through the Id column.
            int id = db.GetIdentity("ExampleNotes");
            Console.WriteLine("New identity: " + id + ", row: " + db.GetRowByID(id, "ExampleNotes", "Id")["Note"]);
            db.Dispose();
            return 0;
        }
    }
}
