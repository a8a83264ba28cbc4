/*
 * Reads a comma-separated bank statement into a BankStatement. GetBankStatement chooses the plain
 * or the Netcash reading by the format's title and hands the file's whole text to CsvParser.
 * CsvParser finds each column by its header name and builds one transaction per row. If anything
 * goes wrong while parsing, GetBankStatement rethrows it as an InvalidFileFormatImportException.
 * The Netcash reading uses the key passed to Set, which becomes the statement's account and the
 * end of each transaction id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.FileIO;
using Quanefen.Pastel.Common.Exceptions;

namespace Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds
{
    /// <summary>
    /// Reads comma-separated statements. Its default format "CSV" gives plain transactions; its
    /// "Netcash" format reads a Netcash statement, whose lines also name their account.
    /// </summary>
    [Export(typeof(IBankStatementImportProvider))]
    public sealed class CsvImporter : BankStatementImportProviderBase
    {
        private const string NetcashTitle = "Netcash";
        private const string InvalidFormatMessage = "File format is invalid";
        /// <summary>
        /// A date must match one of these exactly. A day-first, slash-separated value can only
        /// match dd/MM/yyyy, because the other two formats begin with a four-digit year.
        /// </summary>
        internal static readonly string[] DateFormats = { "yyyy-MM-dd", "yyyy/MM/dd", "dd/MM/yyyy" };
        /// <summary>
        /// This is built once in the constructor, so every call to Formats returns this same
        /// instance.
        /// </summary>
        private readonly BankStatementFormat netcashFormat;
        private string norsaToGuid;

        public override string Title { get { return "CSV"; } }

        public override string Description { get { return "Bank Statement CSV Importer"; } }

        public override Guid ProviderId { get { return new Guid("FDD3A680-2CBD-4610-99A0-2A89B1F21FD9"); } }

        public override List<string> SupportedFileTypeExtensions { get { return new List<string> { "CSV" }; } }

        public override List<BankStatementFormat> Formats
        {
            get { return new List<BankStatementFormat> { DefaultFormat, netcashFormat }; }
        }

        public CsvImporter()
        {
            // DefaultFormat is created on first use in the base class. After this line, both
            // formats hold the same array.
            DefaultFormat.DateFormats = DateFormats;
            netcashFormat = new BankStatementFormat(this)
            {
                Title = NetcashTitle,
                FormatId = new Guid("3B0E5C21-6F4A-4D7B-9C1E-2A8F5D6B7C40"),
                DateFormats = DefaultFormat.DateFormats
            };
        }

        /// <summary>
        /// The Netcash service key: the account of a Netcash statement.
        /// </summary>
        public void Set(string guid)
        {
            norsaToGuid = guid;
        }

        public override BankStatement GetBankStatement(string fullFileName, BankStatementFormat format)
        {
            if (!File.Exists(fullFileName))
            {
                throw new FileNotFoundException("CSV file not found.", fullFileName);
            }
            // Only the title decides the reading, so any format titled "Netcash" is read as a
            // Netcash statement.
            bool netcash = format.Title == NetcashTitle;
            try
            {
                // A plain CSV statement gets a null account, so nothing is appended to its
                // transaction ids.
                return new CsvParser(format.DateFormats, netcash ? norsaToGuid : null, netcash).ParseContent(File.ReadAllText(fullFileName));
            }
            catch (Exception e)
            {
                // A missing column, or a date or amount that doesn't read, makes the file invalid.
                throw new InvalidFileFormatImportException(InvalidFormatMessage, e);
            }
        }

        /// <summary>
        /// Also reads the statements of the Netcash feed (AutoNorsaToFeedsImporter).
        /// </summary>
        internal class CsvParser : ParserBase
        {
            private readonly string[] dateFormats;
            private readonly string accountId;
            private readonly bool netcash;

            public CsvParser(string[] dateFormats, string accountId, bool netcash)
            {
                this.dateFormats = dateFormats;
                this.accountId = accountId;
                this.netcash = netcash;
            }

            /// <summary>
            /// The first line names the columns: Date, Description, Amount and, where the bank gives
            /// them, Reference and TransactionType; a Netcash statement adds Account, GCS, Extra2 and
            /// Extra3. Amounts are signed, with a '.' decimal point.
            /// </summary>
            public override BankStatement ParseContent(string fileContent)
            {
                var statement = new BankStatement { AccountId = accountId, BankName = netcash ? NetcashTitle : null };
                // With quoted fields, a description such as "Fee, monthly" stays a single cell.
                using (var parser = new TextFieldParser(new StringReader(fileContent)) { HasFieldsEnclosedInQuotes = true })
                {
                    parser.SetDelimiters(",");
                    // Header names are trimmed and matched without regard to case. A repeated
                    // header makes ToDictionary throw. In an empty file, ReadFields returns null
                    // and Select throws.
                    var columns = parser.ReadFields().Select((name, index) => new { name = name.Trim(), index })
                        .ToDictionary(column => column.name, column => column.index, StringComparer.OrdinalIgnoreCase);
                    while (!parser.EndOfData)
                    {
                        string[] cells = parser.ReadFields();
                        Func<string, string> field = name =>
                        {
                            int index;
                            // A column that is missing from the header, or a row too short to
                            // reach it, gives null.
                            return columns.TryGetValue(name, out index) && index < cells.Length ? cells[index].Trim() : null;
                        };
                        var tran = netcash
                            ? new SageBankStatementTransaction { Account = field("Account") ?? "", GCS = field("GCS"), Extra2 = field("Extra2"), Extra3 = field("Extra3") }
                            : new BankStatementTransaction();
                        // A null or unmatched Date throws, so every row needs a Date and an
                        // Amount.
                        tran.Date = DateTime.ParseExact(field("Date"), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                        tran.Description = field("Description") ?? "";
                        // NumberStyles.Number accepts a sign and thousands separators: "-1,234.50"
                        // reads as -1234.50.
                        tran.InclusiveAmount = decimal.Parse(field("Amount"), NumberStyles.Number, CultureInfo.InvariantCulture);
                        tran.TransactionType = field("TransactionType");
                        string date = tran.Date.ToString("yyyyMMdd");
                        // The id is the date, the row's place in the statement from 1, and the
                        // account. For example, the third row under key K gives yyyyMMdd followed
                        // by "3K".
                        tran.TransactionId = string.Format("{0}{1}{2}", date, statement.Transactions.Count + 1, accountId);
                        // Each parser numbers the rows of each day afresh. Two rows on the same
                        // day get "-1" and then "-2".
                        tran.DocumentNumber = string.Format("{0}-{1}", date, GetNextSequenceNumberForDate(date));
                        tran.Reference = field("Reference") ?? tran.DocumentNumber;
                        // An amount of zero counts as a receipt.
                        tran.PaymentReceipt = tran.InclusiveAmount >= 0 ? "Receipt" : "Payment";
                        statement.Transactions.Add(tran);
                    }
                }
                return statement;
            }
        }
    }
}
