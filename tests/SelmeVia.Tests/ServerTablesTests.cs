/*
 * Checks what the server-table jobs rest on without a database. A payslip package serialised into
 * a row's Data must read back through ComCorpComm, and the context must use the default SCServices
 * connection string.
 */
using System;
using System.IO;
using SelmeVia.Kernal;
using SelmeVia.Kernal.ComCorp;
using SelmeVia.Models.SCExtEntity;
using Xunit;

namespace SelmeVia.Tests
{
    /// <summary>
    /// The jobs on the server tables (EF6 on SQL Server, which can't run here): what they rest on
    /// short of the database.
    /// </summary>
    public class ServerTablesTests : LocalDataFolder
    {
        [Fact]
        public void APayslipPackageReadsBackFromTheXmlItsRowKeeps()
        {
            byte[] pdf = { 37, 80, 68, 70 };
            ComCorpPS ps = new ComCorpPS(Guid.NewGuid(), "March payslip", new DateTime(2026, 3, 25), "KEY-1", "Company 7") { EmployeeID = "E001", NettSalary = 12500.5 };
            // The byte array becomes the package's PDF content; only the package's other fields
            // are checked on read.
            ps.SetPDFPayslip(ref pdf);
            ComCorpComm comm = new ComCorpComm();

            // Only the XML in the row's Data is given, and the package is rebuilt from it.
            ComCorpPS read = comm.CreateNewComCorpPS(new tblComCorp { Data = ps.Serialize() });
            Assert.Equal(ps.PSId, read.PSId);
            Assert.Equal("March payslip", read.PSName);
            Assert.Equal(new DateTime(2026, 3, 25), read.TimeStamp);
            Assert.Equal("Company 7", read.Context);
            // XML that is not a payslip package gives null rather than an exception.
            Assert.Null(comm.CreateNewComCorpPS(new tblComCorp { Data = "<Other />" }));
        }

        [Fact]
        public void WithoutTheHostsConnectionTheServerTablesAreOnTheDataFoldersServer()
        {
            // A connection file in the data folder names other settings, yet the context's string
            // must still equal the default.
            File.WriteAllText(Path.Combine(Folder, "Conn.cfg"), "Type=SQL;DataSource=dbhost;UserID=sync;Password=p;InitialCatalog=SCServices;");
            string connection = new SelmeVia.Models.Context().Database.Connection.ConnectionString;
            Assert.Equal(SQLUtility.DefaultConnStr_SCServices, connection);
            Assert.Contains("Initial Catalog=SCServices", connection);
        }
    }
}
