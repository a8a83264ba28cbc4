/*
 * Plain record for one note row. linkType, linkId and value are plain strings, and every name
 * matches a field that NoteQuery declares for the note schema.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    class Note
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string linkType { get; set; }
        public string linkId { get; set; }
        public string value { get; set; }
    }
}
