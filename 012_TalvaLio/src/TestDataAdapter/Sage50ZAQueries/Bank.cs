/*
 * Row shape for the "bank" query. BankQuery fills one per cashbook, and the property names match
 * the column names in BankQuery's _fields.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Bank
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string currency { get; set; }
        /// <summary>
        /// The only decimal property, registered in the schema as System.Decimal.
        /// </summary>
        public decimal balance { get; set; }
        public string parentAccountId { get; set; }
        public string type { get; set; }
    }
}
