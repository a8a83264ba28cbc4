// Example host of the importer core: does what the cashbook import (005) does with it.
using System;
using System.IO;
using System.Linq;
using Quanefen.Pastel.Common.Exceptions;
using Quanefen.Pastel.Common.Importing.BankStatements;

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
        /// BankStatements.exe [folder]: writes an MT940 and a CSV statement into the folder (a new
        /// temporary one by default), reads them through the importer's formats and prints them.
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
            return Import(formats.Single(f => f.Title == "MT940"), Write(folder, "notmt940.sta", ":20:REPORT\r\n:61:Total C12,00\r\n:62F:C12,00\r\n")) ? 1 : 0;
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
