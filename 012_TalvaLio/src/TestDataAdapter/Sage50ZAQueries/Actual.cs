/*
 * Row shape for the "actual" query. Each property name matches a column name that ActualQuery puts
 * in _fields; created and lastModified are DateTime and the rest are strings.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Actual
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string linkId { get; set; }
        public string linkType { get; set; }
        public string periodId { get; set; }
        public string periodValues { get; set; }
    }
}
