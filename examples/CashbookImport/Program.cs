// Example host of the cashbook import (005): does, in order, what the accounting program does with
// the COM class ImportUtil. The windows wait for a user.
using System;
using System.IO;
using CashbookImport;
using CashbookImport.Enumerations;
using CashbookImport.Helpers;
using CashbookImport.Models.DTO.Cloud;
using CashbookImport.Models.DTO.ComStructures;

namespace CashbookImportExample
{
    public static class Program
    {
        private const string Mt940 =
            ":20:STARTUMS\r\n:25:NL91ABNA0417164300\r\n:28C:00001/001\r\n:60F:C230503EUR1000,00\r\n" +
            ":61:2305040504C1234,56NTRFNONREF\r\n:86:Salary May\r\n" +
            ":61:230504D100,00NMSCNONREF\r\n:86:Card payment SHOP 12\r\n:62F:C230504EUR2134,56\r\n-\r\n" +
            ":20:STARTUMS\r\n:25:NL91ABNA0417164300\r\n:28C:00002/001\r\n:60F:C230504EUR2134,56\r\n" +
            ":61:230505D19,99NCHG\r\n:86:Bank charges\r\n:62F:C230505EUR2114,57\r\n-\r\n";

        private const string Csv =
            "Date,Description,Amount,Reference\r\n2023/05/10,Rent May,-8500.00,R1\r\n2023/05/11,Deposit client ABC,1200.50,D7\r\n2023/05/11,Card payment SHOP 40,-40.00,\r\n";

        /// <summary>
        /// CashbookImportExample.exe [folder] [accept|reject] [banking cloud address]: writes an MT940
        /// and a CSV statement into the folder, sets ImportUtil up on folder/Settings, shows the
        /// workspace (import a statement, work on it, create the batches) and prints the batch, then
        /// accepts it (the lines are posted) or rejects it (they stay, with their errors, and the
        /// workspace is shown again; a batch submitted from it is accepted). With an
        /// address, the cashbook's bank account in the banking cloud (the stand-in seeded with
        /// examples/BankStatements/bankingcloud.json) is set up first and deleted, with its
        /// organisation, at the end. The product is not registered, so the feed is not offered.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "CashbookImport");
            bool accept = args.Length < 2 || args[1] != "reject";
            string settings = Path.Combine(folder, "Settings");
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(folder, "statement.sta"), Mt940);
            File.WriteAllText(Path.Combine(folder, "statement.csv"), Csv);
            Console.WriteLine("Statements to import: {0} (MT940), {1} (CSV)", Path.Combine(folder, "statement.sta"), Path.Combine(folder, "statement.csv"));

            var util = new ImportUtil();
            util.SettingsPath = settings;
            Console.WriteLine("Cashbook database: {0}", Path.Combine(settings, "StatementData.vdb5"));

            util.ClearLookups();
            util.AddCashbook(1, "8400", "Current Account");
            util.AddLedgerAbbreviation("BC", "Bank charges");
            util.AddTaxRate("0", "No tax");
            util.AddTaxRate("1", "15% VAT");
            util.AddProject("P1", "Project One");
            util.AddPriority(11, "11 (lowest)");
            for (int month = 1; month <= 12; month++)
                util.AddPeriodBalance(month, month.ToString("D2"), new DateTime(2023, month, 1), new DateTime(2023, month, 1).AddMonths(1).AddDays(-1), 1000, month < 4);
            util.AddHistoricTransaction(new DateTime(2023, 4, 28), "HIST1", "Earlier deposit", 500);
            util.DataRequest += AnswerDataRequest;
            util.CountryCode = "INTL";
            util.SetBatchParticulars2(1, "8400", "Current Account", true);

            // The mappings of the host's old import, for every cashbook; the workspace offers to move them.
            util.ImportMapping("Salary", "Salaries May", CashBookTransactionAccountModule.GL, "3000", "1", 1, "P1", "LET00012.DAT");
            util.ImportMapping("SHOP", "Shop supplies", CashBookTransactionAccountModule.Suppliers, "SUP001", "0", 1, string.Empty, "LET00012.DAT");

            string cloud = args.Length > 2 ? args[2] : null;
            if (cloud != null)
            {
                var setup = new CloudSetupCom { OrganisationID = "5f1c2a8e-3b7d-4c09-9e61-2d4b8a7f0c13", CompanyID = "co-1", BankAccountID = "acc-1", AdminUserID = "admin@example.com", Token = "b7e21f0c94d84a51" };
                var address = new ServerCom { BankingCloudUrl = cloud.TrimEnd('/') + "/", TokenServiceUrl = cloud.TrimEnd('/') + "/token/" };
                CloudSetupResultCom result = util.SetCloudDetails(setup, address, new DefaultSettingsCom { ProductName = "Cashbook" });
                Console.WriteLine("Banking cloud: organisation {0}, company {1}, bank account {2}", result.OrganisationID, result.CompanyID, result.BankAccountID);
            }

            bool submitted = util.ShowPreview();
            Console.WriteLine("ShowPreview: {0}", submitted);
            if (cloud != null)
                Console.WriteLine("Bank account deleted: {0}; organisation deregistered: {1}", util.DeleteBankAccount(), util.DeregisterOrganisation());
            if (!submitted) return 1;

            CashBookTransactionArray batch = util.FinalBatch;
            Console.WriteLine("Batch ({0} transactions):", batch.Count);
            for (int i = 0; i < batch.Count; i++)
            {
                CashBookTransaction t = batch[i];
                Console.WriteLine("  {0:yyyy-MM-dd} {1,-8} {2} {3,-7} tax {4,-2} {5,10:n2} {6,10:n2}  {7}", t.Date, t.Reference, util.GetModuleCode(t.Module), t.Account, t.TaxRate, t.Debit, t.Credit, t.Description);
            }
            if (accept)
            {
                util.AcceptBatch();
                Console.WriteLine("Accepted: the lines are posted.");
            }
            else
            {
                for (int i = 0; i < batch.Count; i++) batch[i].ValidationError = "Refused by the host";
                util.RejectBatch();
                // As the accounting program does, the workspace is shown again with the kept lines and their errors.
                Console.WriteLine("Rejected: the lines stay in the workspace, each with its error.");
                if (util.ShowPreview())
                {
                    util.AcceptBatch();
                    Console.WriteLine("Submitted again ({0} transactions) and accepted: the lines are posted.", util.FinalBatch.Count);
                }
            }
            return 0;
        }

        /// <summary>The accounting program's answer to a data request: its customers, suppliers and ledger accounts.</summary>
        private static void AnswerDataRequest(object sender, DataRequestEventArgs e)
        {
            switch (e.Table)
            {
                case "ACCMASD": Rows(e.Data, new[] { "CUS001", "Client ABC" }); break;
                case "ACCMASC": Rows(e.Data, new[] { "SUP001", "Shop Supplies" }); break;
                case "ACCMAS":
                    // Number, Description, TaxType, DefaultTax, NumberSubAccs
                    Rows(e.Data, new[] { "3000", "Salaries", "1", "0", "0" }, new[] { "4200", "Bank charges", "0", "2", "0" },
                        new[] { "5000", "Rent", "1", "0", "0" }, new[] { "6000", "Sales", "1", "0", "0" });
                    break;
                case "ACCLEDGERABBR": Rows(e.Data, new[] { "RENT", "Office rent" }); break;
            }
        }

        private static void Rows(SimpleRecordSet data, params string[][] rows)
        {
            foreach (string[] row in rows)
            {
                data.NewRecord();
                for (int i = 0; i < row.Length; i++) data.SetValue(i, row[i]);
            }
        }
    }
}
