// Stand-in for the accounting program's ageing calculator. The company in DataPath is the company
// database stand-in (stubs/PastelCompanyDb): the file companydb.odbc in that folder holds the ODBC
// connection string of its database. Each customer's unpaid invoices and debit notes (document
// types 3 and 5) and credit notes (4, taken off) are aged from their document date to the ageing
// date into five 30-day periods: current, 30, 60, 90 and 120 days and over (CustomerMaster
// Ageing01 to Ageing05).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;

namespace PartnerAccountingCalcs
{
    public class AgeingClass
    {
        public string DataPath { get; set; }

        /// <summary>
        /// Ages every customer; 0 when done, 1 when the company's database can't be reached or
        /// refuses the update.
        /// </summary>
        public int CalcDebtorsAgeAnalysis(ref DateTime ageDate)
        {
            try
            {
                string connection = File.ReadAllText(Path.Combine(DataPath.Replace('\\', Path.DirectorySeparatorChar), "companydb.odbc")).Trim();
                var aged = new Dictionary<string, decimal[]>();
                using (var conn = new OdbcConnection(connection))
                {
                    conn.Open();
                    var documents = new DataTable();
                    new OdbcDataAdapter("SELECT CustomerCode, DocumentType, DocumentDate, Total FROM HistoryHeader WHERE DocumentType IN (3, 4, 5) AND Paid = 0", conn).Fill(documents);
                    foreach (DataRow d in documents.Rows)
                    {
                        string code = d["CustomerCode"].ToString().Trim();
                        if (!aged.ContainsKey(code)) aged[code] = new decimal[5];
                        int days = (int)(ageDate.Date - Convert.ToDateTime(d["DocumentDate"]).Date).TotalDays;
                        int period = Math.Min(4, Math.Max(0, days / 30));
                        decimal amount = Convert.ToDecimal(d["Total"]);
                        aged[code][period] += Convert.ToInt32(d["DocumentType"]) == 4 ? -amount : amount;
                    }
                    new OdbcCommand("UPDATE CustomerMaster SET Ageing01 = 0, Ageing02 = 0, Ageing03 = 0, Ageing04 = 0, Ageing05 = 0", conn).ExecuteNonQuery();
                    foreach (var customer in aged)
                    {
                        var update = new OdbcCommand("UPDATE CustomerMaster SET Ageing01 = ?, Ageing02 = ?, Ageing03 = ?, Ageing04 = ?, Ageing05 = ? WHERE CustomerCode = ?", conn);
                        foreach (decimal amount in customer.Value) update.Parameters.AddWithValue("", amount);
                        update.Parameters.AddWithValue("", customer.Key);
                        update.ExecuteNonQuery();
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
