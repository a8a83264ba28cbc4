/*
 * Row shape that ProjectQuery fills from cost codes. Its property names must match that query's
 * schema fields, because its reader looks members up by name.
 */
using System;


namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Project
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string status { get; set; }
        public string costIds { get; set; }
    }
}
