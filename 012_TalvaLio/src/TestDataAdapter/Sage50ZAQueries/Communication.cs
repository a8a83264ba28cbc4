/*
 * Row shape for the "communication" query. Its property names match the columns CommunicationQuery
 * registers, with created, lastModified and date as DateTime.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Communication
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string linkType { get; set; }
        public string linkId { get; set; }
        /// <summary>
        /// A third DateTime property, registered in the schema as System.DateTime.
        /// </summary>
        public DateTime date { get; set; }
        public string type { get; set; }
        public string subject { get; set; }
    }
}
