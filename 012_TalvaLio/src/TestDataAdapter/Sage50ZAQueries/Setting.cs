/*
 * Row shape for name–value settings grouped by domain. SettingQuery builds one such row and
 * exposes its members by name through its reader.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Setting
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string domain { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }
}
