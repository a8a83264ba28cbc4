/*
 * Plain record for one division row, with parentDivisionId held as a string. Its names match the
 * division schema fields declared in DivisionQuery.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    class Division
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string parentDivisionId { get; set; }
    }
}
