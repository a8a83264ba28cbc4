/*
 * Row shape for the "company" query. CompanyQuery builds exactly one of these for each run.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Company
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Filled from the home currency that the ledger path reports.
        /// </summary>
        public string baseCurrency { get; set; }
    }
}
