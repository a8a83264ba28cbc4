// Stand-in for the BTCALL_VerX COM library: importing a ledger batch line. The line is added to the
// batch file of its user and entry type (ACCBTN<entry type>.<user, 3 digits> in the data folder) with the
// next line number; the batch file is made when it is missing.
using System;
using System.IO;

namespace BTCALL_VerX
{
    public class BatchLineClass
    {
        public Enum AccountType { get; set; }
        public string DrCr { get; set; }
        public double Amount { get; set; }
        public double TaxAmount { get; set; }
        public string AccountNumber { get; set; }
        public double BankExchangeRate { get; set; }
        public string ContraAccount { get; set; }
        public string Description { get; set; }
        public double DiscountAmount { get; set; }
        public short DiscountTaxType { get; set; }
        public short EntryType { get; set; }
        public double ExchangeRate { get; set; }
        public string JobCode { get; set; }
        public DateTime TrnDate { get; set; }
        public string MatchRef { get; set; }
        public bool OriginalInvoice { get; set; }
        public short Period { get; set; }
        public string Reference { get; set; }
        public short TaxType { get; set; }
        public short UserId { get; set; }
    }

    public class Transactions
    {
        public string DataPath { get; set; }
        public string InstallPath { get; set; }

        /// <summary>Returns the engine status of the insert (0 when the line was added).</summary>
        public int ImportGLBatch(string installPath, string dataPath, BatchLineClass line)
        {
            BatchTrnT batch = new BatchTrnT { FileName = Path.Combine(dataPath, "ACCBTN" + line.EntryType + "." + line.UserId.ToString("000")) };
            if (!File.Exists(batch.FileName)) File.WriteAllText(batch.FileName, "");
            batch.OPEN_();
            batch.Set_KeyNumberIndex(0);
            batch.MoveLast();
            short lineNum = (short)(batch.STATUS_ == 0 ? batch.Get_FieldByIndex(1) + 1 : 1);
            // Field numbers of BatchTrnT_Fields.
            object[] values =
            {
                1, lineNum, 2, line.DiscountTaxType, 3, new[] { "G", "D", "C" }[Convert.ToInt32(line.AccountType)], 4, line.AccountNumber,
                9, line.Period, 10, line.TrnDate, 11, line.EntryType, 12, line.Reference, 13, line.JobCode, 14, line.Amount,
                15, line.TaxAmount, 21, line.Description, 22, line.TaxType, 26, line.UserId, 28, line.ContraAccount,
                30, line.ExchangeRate, 31, line.BankExchangeRate, 36, line.DiscountAmount
            };
            for (int i = 0; i < values.Length; i += 2) batch.Set_FieldByIndex((int)values[i], values[i + 1]);
            int status = batch.INSERT();
            batch.CLOSE_();
            return status;
        }
    }
}
