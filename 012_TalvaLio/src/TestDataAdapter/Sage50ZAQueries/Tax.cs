/*
 * Row shape for tax types that TaxQuery fills. Code holds the type's code as text and rate holds
 * its percentage as a decimal, and the property names match that query's schema fields.
 */
using System;

using TalvaLio.Model;
using TalvaLio.SQLite;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Modules;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Tax
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public decimal rate { get; set; }
    }
}
