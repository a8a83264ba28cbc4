/*
 * Plain record for one cost row. Its property names match the cost schema fields in CostQuery,
 * which ObjectReader reads by name.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    class Cost
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string type { get; set; }
    }
}
