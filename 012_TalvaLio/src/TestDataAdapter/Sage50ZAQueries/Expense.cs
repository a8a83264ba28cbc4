/*
 * Plain record for one expense row. amount and month are strings, matching the System.String types
 * the expense schema in ExpenseQuery declares for them.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    class Expense
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string amount { get; set; }
        public string month { get; set; }
    }
}
