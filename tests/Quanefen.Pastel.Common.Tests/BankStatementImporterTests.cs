/*
 * Tests the bank statement importer through the formats that GetImportProviderFormats discovers.
 * Format picks one by title, and the test hands that format back to its own provider's
 * GetBankStatement with a file written into a per-test temp folder. The importer's three
 * constructor arguments are a cloud flag, a registered flag and a key, and they decide which
 * formats are listed. The key shows up in the transaction ids of the bank CSV format.
 * BankFeedsProvider is exported through MEF, so discovery also finds a bank feeds format in the
 * test folder.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quanefen.Pastel.Common.Exceptions;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds;
using Xunit;

namespace Quanefen.Pastel.Common.Tests
{
    /// <summary>
    /// The importer as the cashbook import (005) creates it, with the providers it finds beside
    /// Quanefen.Pastel.Common.dll in the test folder: MT940 (025), CSV and the Netcash feeds.
    /// </summary>
    public class BankStatementImporterTests : IDisposable
    {
        /// <summary>
        /// Two MT940 statements, each closed by a "-" line. The first has a credit of 1234,56 whose
        /// :86: text continues on an indented line, and a debit of 100,00. The second uses RC and
        /// RD, reversal of credit and debit, which invert the sign: RC 50,00 is read as -50 Payment
        /// and RD 75,25 as +75.25 Receipt.
        /// </summary>
        private const string Mt940 =
            ":20:STARTUMS\n:25:NL91ABNA0417164300\n:28C:00001/001\n:60F:C230503EUR1000,00\n" +
            ":61:2305040504C1234,56NTRFNONREF\n:86:Salary May\n   second line\n" +
            ":61:230504D100,00NMSCNONREF\n:86:Card payment SHOP\n:62F:C230504EUR2134,56\n-\n" +
            ":20:STARTUMS\n:25:NL91ABNA0417164300\n:28C:00002/001\n:60F:C230504EUR2134,56\n" +
            ":61:230505RC50,00NTRF\n:86:Reversal of credit\n:61:230505RD75,25NTRF\n:86:Reversal of debit\n" +
            ":62F:C230505EUR2159,81\n-\n";

        /// <summary>
        /// A GUID in the name keeps each test instance's files apart; Dispose removes the folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "qpc-tests-" + Guid.NewGuid().ToString("N"));

        public BankStatementImporterTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Write(string name, string content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private static BankStatementFormat Format(string title, bool registered = false, string guid = null)
        {
            // Each call builds a new importer, so discovery runs again. Single fails the test if
            // the title is missing or listed twice.
            return new BankStatementImporter(false, registered, guid).GetImportProviderFormats().Single(f => f.Title == title);
        }

        [Fact]
        public void Mt940File_ReadsBothStatementsWithDateAmountSignAndDescription()
        {
            var format = Format("MT940");
            var statement = format.Provider.GetBankStatement(Write("may.sta", Mt940), format);

            var lines = statement.Transactions;
            // The date comes from the first six digits of each :61: line, so both lines of a
            // statement share its day.
            Assert.Equal(new[] { new DateTime(2023, 5, 4), new DateTime(2023, 5, 4), new DateTime(2023, 5, 5), new DateTime(2023, 5, 5) }, lines.Select(t => t.Date));
            Assert.Equal(new[] { 1234.56m, -100m, -50m, 75.25m }, lines.Select(t => t.InclusiveAmount));
            Assert.Equal(new[] { "Receipt", "Payment", "Payment", "Receipt" }, lines.Select(t => t.PaymentReceipt));
            Assert.Equal(new[] { "Salary May second line", "Card payment SHOP", "Reversal of credit", "Reversal of debit" }, lines.Select(t => t.Description));
            // Document numbers are the date plus a running count within that day, restarting at 1
            // for each day.
            Assert.Equal(new[] { "20230504-1", "20230504-2", "20230505-1", "20230505-2" }, lines.Select(t => t.DocumentNumber));
            Assert.Equal(4, lines.Select(t => t.TransactionId).Distinct().Count());
        }

        [Fact]
        public void Mt940File_ThatCannotBeRead_IsRefused()
        {
            var format = Format("MT940");

            var refused = Assert.Throws<InvalidFileFormatImportException>(() =>
                format.Provider.GetBankStatement(Write("bad.sta", ":20:X\n:61:2305XXC12,00NTRF\n:86:?\n"), format));
            Assert.IsType<FormatException>(refused.InnerException);
            // A missing file is not wrapped: FileNotFoundException comes through as it is.
            Assert.Throws<FileNotFoundException>(() => format.Provider.GetBankStatement(Path.Combine(folder, "none.sta"), format));
        }

        [Fact]
        public void CsvFile_ReadsEachLine_AndNetcashLinesNameTheirAccount()
        {
            var csv = Format("CSV");
            // The header row names the columns. The quoted description keeps its comma, the blank
            // line yields no transaction, and the empty last Reference field becomes an empty
            // string, not null.
            var statement = csv.Provider.GetBankStatement(Write("june.csv",
                "Date,Description,Amount,Reference\n2023/06/01,\"Rent, June\",-8500.00,R1\n\n2023/06/02,Deposit,1200.50,\n"), csv);

            // A plain CSV file names no bank.
            Assert.Null(statement.BankName);
            Assert.Equal(new[] { new DateTime(2023, 6, 1), new DateTime(2023, 6, 2) }, statement.Transactions.Select(t => t.Date));
            Assert.Equal(new[] { "Rent, June", "Deposit" }, statement.Transactions.Select(t => t.Description));
            Assert.Equal(new[] { -8500m, 1200.5m }, statement.Transactions.Select(t => t.InclusiveAmount));
            // The amount's sign decides the kind: negative is Payment, positive Receipt.
            Assert.Equal(new[] { "Payment", "Receipt" }, statement.Transactions.Select(t => t.PaymentReceipt));
            Assert.Equal(new[] { "R1", "" }, statement.Transactions.Select(t => t.Reference));

            // The key is the importer's third constructor argument; here it is "key-1".
            var netcash = Format("Netcash", guid: "key-1");
            statement = netcash.Provider.GetBankStatement(Write("netcash.csv",
                "Date,Description,Amount,Account,GCS,TransactionType\n2023-06-03,Debit order,250,CUS001,C,DO\n2023-06-03,Fee,-12.5,,G,FEE\n"), netcash);

            Assert.Equal("Netcash", statement.BankName);
            var lines = statement.Transactions.Cast<SageBankStatementTransaction>().ToList();
            Assert.Equal(new[] { "CUS001", "" }, lines.Select(t => t.Account));
            Assert.Equal(new[] { "C", "G" }, lines.Select(t => t.GCS));
            Assert.Equal(new[] { "DO", "FEE" }, lines.Select(t => t.TransactionType));
            // This format builds its own references as date, dash and line count, for example
            // 20230603-1.
            Assert.Equal(new[] { "20230603-1", "20230603-2" }, lines.Select(t => t.Reference));
            // The id joins date, line count and key with no separator: 20230603 + 1 + key-1 gives
            // 202306031key-1.
            Assert.Equal(new[] { "202306031key-1", "202306032key-1" }, lines.Select(t => t.TransactionId));
        }

        [Fact]
        public void CsvFile_ThatCannotBeRead_IsRefused()
        {
            var csv = Format("CSV");

            // Three refusals: an amount that is not a number, a date outside the accepted forms
            // (2023/06/01 reads, "1 June" does not), and a header that names none of Date,
            // Description and Amount.
            Assert.Throws<InvalidFileFormatImportException>(() => csv.Provider.GetBankStatement(Write("amount.csv", "Date,Description,Amount\n2023/06/01,Rent,abc\n"), csv));
            Assert.Throws<InvalidFileFormatImportException>(() => csv.Provider.GetBankStatement(Write("date.csv", "Date,Description,Amount\n1 June,Rent,10\n"), csv));
            Assert.Throws<InvalidFileFormatImportException>(() => csv.Provider.GetBankStatement(Write("columns.csv", "When,What,How much\n2023/06/01,Rent,10\n"), csv));
        }

        [Fact]
        public void Providers_AreFoundBesideTheCore_AndListedByCountry()
        {
            var formats = new BankStatementImporter(false, true, null).GetImportProviderFormats();
            // The expected titles below assume that Sort orders the formats by title.
            formats.Sort();

            Assert.Equal(new[] { "(Netcash Feeds)", "CSV", "MT940", "Netcash" }, formats.Select(f => f.Title));
            // MT940 keeps a fixed format id, which the test pins.
            Assert.Equal(new Guid("5945b661-790c-4c70-be25-2da5e7a79c6f"), formats.Single(f => f.Title == "MT940").FormatId);
            // The bank CSV format and plain CSV are both served by CsvImporter.
            Assert.IsType<CsvImporter>(formats.Single(f => f.Title == "Netcash").Provider);
            Assert.IsType<AutoNorsaToFeedsImporter>(formats.Single(f => f.Title == "(Netcash Feeds)").Provider);
            // Extensions are listed upper-case, without a leading dot.
            Assert.Equal(new[] { "940", "STA" }, formats.Single(f => f.Title == "MT940").SupportedFileTypeExtensions);
            // ZA is claimed by three formats, with MT940 left out, while NL is claimed by all
            // four.
            Assert.Equal(new[] { "(Netcash Feeds)", "CSV", "Netcash" }, formats.Where(f => f.CountryCodeSupported("ZA")).Select(f => f.Title));
            Assert.Equal(4, formats.Count(f => f.CountryCodeSupported("NL")));
        }

        [Fact]
        public void Feeds_AreWithheldFromAnUnregisteredProduct_AndBankFeedsNeedTheCloud()
        {
            // Keeps only titles starting with "(", which mark the feed formats.
            Func<bool, bool, IEnumerable<string>> feeds = (isCloud, registered) =>
                new BankStatementImporter(isCloud, registered, null).GetImportProviderFormats().Select(f => f.Title).Where(t => t.StartsWith("("));

            // Unregistered gives no feeds even in the cloud. Registered off the cloud gives only
            // the CSV feeds, and the cloud adds bank feeds.
            Assert.Empty(feeds(true, false));
            Assert.Equal(new[] { "(Netcash Feeds)" }, feeds(false, true));
            Assert.Equal(new[] { "(Bank Feeds)", "(Netcash Feeds)" }, feeds(true, true).OrderBy(t => t));
        }
    }

    /// <summary>
    /// Stands in the test folder for the bank feeds provider (018), which the host refers to.
    /// </summary>
    [Export(typeof(IBankStatementImportProvider))]
    public sealed class BankFeedsProvider : BankStatementImportProviderBase
    {
        public override string Title { get { return "(Bank Feeds)"; } }
        public override string Description { get { return "Bank feeds"; } }
        public override Guid ProviderId { get { return Guid.Empty; } }
        public override List<string> SupportedFileTypeExtensions { get { return new List<string>(); } }
        /// <summary>
        /// Returns an empty statement; the tests only look at its title.
        /// </summary>
        public override BankStatement GetBankStatement(string fullFileName, BankStatementFormat format) { return new BankStatement(); }
    }
}
