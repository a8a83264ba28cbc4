// Example host of the importer core: does what the cashbook import (005) does with it.
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Quanefen.Pastel.Common.Exceptions;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Sage.Pastel.Persistence;
using Sage.Providers.AutoBankFeeds.DataAccess.Cloud;
using Sage.Providers.AutoBankFeeds.DataAccess.Data;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;
using VistaDB.Provider;

namespace BankStatements
{
    public static class Program
    {
        private const string Mt940 =
            ":20:STARTUMS\r\n:25:NL91ABNA0417164300\r\n:28C:00001/001\r\n:60F:C230503EUR1000,00\r\n" +
            ":61:2305040504C1234,56NTRFNONREF\r\n:86:Salary May\r\n   employer ref 7781\r\n" +
            ":61:230504D100,00NMSCNONREF\r\n:86:Card payment SHOP\r\n:62F:C230504EUR2134,56\r\n-\r\n" +
            ":20:STARTUMS\r\n:25:NL91ABNA0417164300\r\n:28C:00002/001\r\n:60F:C230504EUR2134,56\r\n" +
            ":61:230505RC50,00NTRF\r\n:86:Reversal of credit\r\n:61:230505D19,99NCHG\r\n:86:Bank charges\r\n" +
            ":62F:C230505EUR2064,57\r\n-\r\n";

        private const string Csv =
            "Date,Description,Amount,Reference\r\n2023/06/01,\"Rent, June\",-8500.00,R1\r\n2023/06/02,Deposit,1200.50,D7\r\n2023/06/02,Interest,3.10,\r\n";

        /// <summary>
        /// BankStatements.exe [folder [banking cloud address]]: writes an MT940 and a CSV statement
        /// into the folder (a new temporary one by default), reads them through the importer's
        /// formats and prints them; makes an old SQL CE cache in folder/Settings and brings it into
        /// the cashbook database; with an address, runs the bank feed account calls against it.
        /// </summary>
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "BankStatements");
            Directory.CreateDirectory(folder);

            // As the host gives them: no banking cloud set up, no registration, no Netcash key.
            var importer = new BankStatementImporter(false, false, null);
            var formats = importer.GetImportProviderFormats();
            formats.Sort();
            Console.WriteLine("Formats:");
            foreach (var format in formats)
                Console.WriteLine("  {0,-10} {1}  files: {2}  countries: {3}", format.Title, format.FormatId,
                    string.Join(",", format.SupportedFileTypeExtensions), format.SupportedCountryCodes.Count == 0 ? "all" : string.Join(",", format.SupportedCountryCodes));

            Import(formats.Single(f => f.Title == "MT940"), Write(folder, "statement.sta", Mt940));
            Import(formats.Single(f => f.Title == "CSV"), Write(folder, "statement.csv", Csv));
            // Not MT940: a :61: line with no date the parser can read.
            bool read = Import(formats.Single(f => f.Title == "MT940"), Write(folder, "notmt940.sta", ":20:REPORT\r\n:61:Total C12,00\r\n:62F:C12,00\r\n"));

            CashbookDatabase(Path.Combine(folder, "Settings"));
            if (args.Length > 1)
                BankFeeds(args[1], formats);
            return read ? 1 : 0;
        }

        /// <summary>
        /// What the cashbook import (005, DBUtil) does with its database at its start: an SQL CE cache
        /// of an earlier version is moved into a new cashbook database. Then a Netcash feed is kept.
        /// </summary>
        private static void CashbookDatabase(string settings)
        {
            if (Directory.Exists(settings))
                Directory.Delete(settings, true);
            Directory.CreateDirectory(settings);
            string sdf = Path.Combine(settings, "StatementData.sdf");
            new SqlCeEngine("Data Source=" + sdf).CreateDatabase();
            using (var connection = new SqlCeConnection("Data Source=" + sdf))
            {
                connection.Open();
                var command = connection.CreateCommand();
                foreach (string sql in new[] {
                    "create table Settings ([Key] nvarchar(100), Value nvarchar(100))",
                    "insert into Settings values ('DBVersion', '16')",
                    "create table Statement (BatchID int not null, Date datetime not null, Description nvarchar(100) not null, Account nvarchar(50), Debit float, Credit float, ID int primary key, Posted bit)",
                    "insert into Statement values (4, '2023-05-04', 'Salary May', '1000', null, 1234.56, 1, 1)",
                    "insert into Statement values (4, '2023-05-04', 'Card payment SHOP', '3000', 100.00, null, 2, 1)",
                    "create table ImportHistory (ID int primary key, DateTime datetime, FileName nvarchar(100), FileDateTime datetime, BatchID int)",
                    "insert into ImportHistory values (1, '2023-05-06 10:00:00', 'may.sta', '2023-05-06 09:00:00', 4)",
                    "create table MatchRules (Keywords nvarchar(100) not null, Module int, Account nvarchar(20), ID int primary key, Priority int)",
                    "insert into MatchRules values ('SALARY', 1, '1000', 1, 1)",
                    "create table ReferenceSequences (dateref nvarchar(4) primary key not null, seq int not null default(0))" })
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            Console.WriteLine();
            Console.WriteLine("Cashbook database in {0}:", settings);

            VistaDBHelper.SettingsPath = settings;
            var helper = new VistaDBHelper();
            helper.CreateVistaDatabase();
            helper.MigrateNorsaToFeeds(null);
            new DataMigrator("Data Source=" + sdf, helper.ConnectionString).MigrateSqlCeToVistaDB();
            File.Move(sdf, sdf + "." + DateTime.Now.ToString("yyMMddHHmmss") + ".40");
            helper.InitializeSettings();
            Console.WriteLine("  migrated from SQL CE: version {0}, {1} statement lines, {2} rule(s), {3} import(s), {4} reference sequences",
                helper.GetDBVersion(), Count(helper, "Statement"), Count(helper, "MatchRules"), Count(helper, "ImportHistory"), Count(helper, "ReferenceSequences"));
            // The organisations' table that 005's upgrade adds last, where the bank feed keeps its keys.
            helper.ExecuteSql("CREATE TABLE CloudOrganisation (OrganisationID uniqueidentifier NOT NULL PRIMARY KEY, Token varchar(100) NULL, TokenModifiedDate datetime NULL, DateCreated datetime NOT NULL DEFAULT GETDATE())");

            string key = "3d0f6c57-1e3a-4b8e-a2f4-77c1d9e0b5a6";
            Console.WriteLine("  last import before any feed: {0:yyyy-MM-dd} (100 days back)", helper.GetLastImportDate(key));
            helper.SaveFeed(key, new DateTime(2023, 6, 30), new DateTime(2023, 7, 1, 8, 15, 0));
            Console.WriteLine("  feed saved: last import {0:yyyy-MM-dd HH:mm}, last statement {1:yyyy-MM-dd}", helper.GetLastImportDate(key), helper.GetLastStatementImportDate(key));
        }

        private static object Count(VistaDBHelper helper, string table)
        {
            using (var connection = new VistaDBConnection(helper.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "select count(1) from " + table;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// What the cashbook import (005, ImportUtil) does with a bank account set up in the banking
        /// cloud (the stand-in, seeded with examples/BankStatements/bankingcloud.json): its details,
        /// with the organisation's key, which has expired, renewed and kept; then the account deleted.
        /// The feed itself is a format of the importer, which an unregistered product is not offered.
        /// </summary>
        private static void BankFeeds(string address, List<BankStatementFormat> formats)
        {
            Console.WriteLine();
            Console.WriteLine("Banking cloud at {0}:", address);
            Console.WriteLine("  (Bank Feeds) offered: {0}", formats.Any(f => f.Provider.Title == "(Bank Feeds)") ? "yes" : "no (the product is not registered)");

            var setup = new CloudSetup { OrganisationID = "5f1c2a8e-3b7d-4c09-9e61-2d4b8a7f0c13", CompanyID = "co-1", BankAccountID = "acc-1", AdminUserID = "admin@example.com" };
            Organisation.SaveToken(setup.OrganisationID, "b7e21f0c94d84a51");
            var cloud = new CloudUtil(setup, new Server { BankingCloudUrl = address, TokenServiceUrl = address.TrimEnd('/') + "/token/" }, new DefaultSettings { ProductName = "Cashbook" });
            cloud.CloudApiTokenChanged += Organisation.SaveToken;
            cloud.SetNewToken(Organisation.GetToken(setup.OrganisationID));

            var result = cloud.SetupBankAccount();
            Console.WriteLine("  set up: organisation {0}, company {1}, bank account {2}", result.OrganisationID, result.CompanyID, result.BankAccountID);
            var account = cloud.GetBankAccount();
            Console.WriteLine("  account: {0} ({1}); the organisation's key, renewed and kept: {2}", account.accountName, account.status, Organisation.GetToken(setup.OrganisationID));
            Console.WriteLine("  deleted: {0}", cloud.RemoveBankAccount());
            try
            {
                cloud.GetBankAccount();
            }
            catch (Exception e)
            {
                Console.WriteLine("  the account is gone: {0}", e.Message.Trim());
            }
        }

        private static string Write(string folder, string name, string content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private static bool Import(BankStatementFormat format, string file)
        {
            Console.WriteLine();
            Console.WriteLine("{0} through {1}:", file, format.Title);
            try
            {
                BankStatement statement = format.Provider.GetBankStatement(file, format);
                foreach (var tran in statement.Transactions)
                    Console.WriteLine("  {0:yyyy-MM-dd}  {1,10:0.00}  {2,-7}  {3,-11}  {4}", tran.Date, tran.InclusiveAmount, tran.PaymentReceipt, tran.Reference, tran.Description);
                return true;
            }
            catch (InvalidFileFormatImportException e)
            {
                Console.WriteLine("  refused: {0} ({1})", e.Message, e.InnerException.Message);
                return false;
            }
        }
    }
}
