/*
 * Flat record for one customer row. The underscored names stand for the dotted schema fields in
 * CustomerQuery, so financial_balance carries financial.balance. Deleted entries set only code and
 * isDeleted and leave the rest at defaults.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    class Customer
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string extensionProperties { get; set; }
        public decimal financial_balance { get; set; }
        public string financial_currency { get; set; }
        public decimal financial_creditLimit { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string status_accountStatusId { get; set; }
        public bool status_active { get; set; }
        public string status_creditPosition { get; set; }
        public bool isDeleted { get; set; }
    }
}
