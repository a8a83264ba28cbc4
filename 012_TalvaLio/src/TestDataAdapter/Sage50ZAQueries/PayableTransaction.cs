/*
 * Row shape holding only the five properties common to every row class here: the id, both
 * timestamps, schema and extension properties.
 */
using System;

using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class PayableTransaction
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }


    }
}
