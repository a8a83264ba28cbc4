/*
 * A SQLite dataset that passes every constructor argument to SQLiteDataset unchanged and adds one
 * settable flag for including dashboard workbooks.
 */
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestAdapter 
{
    using TalvaLio.Model;

    public class TestDataset : SQLiteDataset
    {
        public TestDataset(string path, string identifier, string name, string description, string installLocation, string globalIdentifier, bool isRoleEnabled)
            : base(path, identifier, name, description, installLocation, globalIdentifier, isRoleEnabled)
        {
        }
        public bool IncludeDashboardWorkbooks { get; set; }
    }
}
