/*
 * Row shape for payable-account records that PayableAccountQuery hands to its reader by property
 * name. The twelve names match that query's schema fields one to one, so renaming a property here
 * means renaming the field there too.
 */
using System;

using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class PayableAccount
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string currency { get; set; }
        public decimal balance { get; set; }
        public decimal period { get; set; }
        public decimal overdueDescription { get; set; }
        public decimal overdue { get; set; }
    }
}
