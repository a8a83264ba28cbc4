/*
 * Flattened supplier row. Nested schema fields such as status.active and financial.balance appear
 * as underscore-joined properties like status_active, matching the names SupplierQuery's reader
 * looks up. isDeleted marks rows built only from a deleted supplier code.
 */
using System;

using TalvaLio.Model;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Supplier
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }

        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public bool status_active { get; set; }
        public string status_accountStatusId { get; set; }
        public string status_creditPosition { get; set; }
        public decimal financial_balance { get; set; }
        public string financial_currency { get; set; }
        public decimal financial_creditLimit { get; set; }
        public decimal financial_promisedPayments { get; set; }
        public int financial_averageDaysToPay { get; set; }
        public bool isDeleted { get; set; }
    }
}
