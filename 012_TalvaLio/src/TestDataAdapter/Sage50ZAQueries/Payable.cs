/*
 * Row shape for payable records. Its property names match PayableQuery's schema fields one to one,
 * because the query's reader looks members up by name.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Payable
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string month { get; set; }
        public string period { get; set; }
        public string description { get; set; }
        public string overdue { get; set; }
    }
}
