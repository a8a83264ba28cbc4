/*
 * Tests the connection wrapper against a seeded company database: running a script file, filling
 * tables, counting rows, calling a stored procedure, reading identities and writing a data
 * object's edits back. Each test calls CompanyDatabase.Seeded for its database, and the counts
 * asserted are taken from that seeded state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Xunit;

namespace Sage.Pastel.Partner.Shared.Tests
{
    public class DatabaseConnectionTests
    {
        [Fact]
        public void Script_fill_procedure_and_identity_run_on_the_company_database()
        {
            PastelDatabaseConnection db = CompanyDatabase.Seeded();
            // A script's failing statement is passed over; the others run.
            string script = Path.GetTempFileName();
            // Three statements on separate lines, with a middle one that is not SQL; the test
            // expects ExecuteScript to report true.
            File.WriteAllText(script, "UPDATE CustomerMaster SET Balance = 99 WHERE CustomerCode = 'ELA001';\nTHIS IS NOT SQL;\nDELETE FROM CustomerMaster WHERE CustomerCode = 'DUN001';\n");
            Assert.True(db.ExecuteScript(script));
            File.Delete(script);
            Assert.True(db.ExecuteScript(script));

            // Ordering by balance descending puts the two largest balances first. ELA001's new
            // balance of 99 still ranks below ACK001 and BLU001.
            DataTable top = db.FillNewDataTable("Select Top 2 CustomerCode, RTRIM(CustomerCode) + ' ' + CustomerDesc AS Name From CustomerMaster ORDER BY Balance DESC");
            Assert.Equal(new[] { "ACK001", "BLU001" }, new[] { top.Rows[0][0].ToString(), top.Rows[1][0].ToString() });
            Assert.Equal("ACK001 Acker Bakery", top.Rows[0]["Name"].ToString().TrimEnd());
            // Five customers remain after the script removed DUN001.
            Assert.Equal(5, db.RecordCount("Select * From CustomerMaster"));
            // A query on a table that does not exist yields 0 rather than an exception.
            Assert.Equal(0, db.RecordCount("Select * From NoSuchTable"));

            var parameters = new List<ProcedureParameter>();
            // Twenty items become ten name/value pairs through Pairs. The UserID value 7 is what
            // GetRowByID looks up below.
            foreach (var p in new object[] { "SourceDocNum", "REC001", "NewDocNum", "07$00000", "NewCustCode", "BLU001", "NewRef", "March",
                "UserID", 7, "Salesman", "S1", "Period", 1, "DDate", new DateTime(2024, 3, 1), "ClosingDate", new DateTime(2024, 3, 31), "ID", 1 }.Pairs())
                parameters.Add(new ProcedureParameter { Name = (string)p.Key, Value = p.Value });
            db.ExecuteStoredProcedure("spCopyDocument", parameters);
            // Finds the copied header by its UserId column, which holds the 7 passed as UserID.
            DataRow copy = db.GetRowByID(7, "HistoryHeader", "UserId");
            Assert.Equal("07$00000", copy["DocumentNumber"].ToString().Trim());
            Assert.Equal("BLU001", copy["CustomerCode"].ToString().Trim());
            Assert.Equal(new DateTime(2024, 3, 1), copy["DocumentDate"]);
            Assert.Equal(2, db.RecordCount("Select * From HistoryLines WHERE UserId = 7"));

            // IF NOT EXISTS lets a rerun on the same database get past the create.
            db.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS TestNotes (Id INT AUTO_INCREMENT PRIMARY KEY, Note CHAR(20))");
            db.ExecuteNonQuery("INSERT INTO TestNotes (Note) VALUES ('first')");
            // Two inserts in a row are expected to give consecutive identities.
            int first = db.GetIdentity("TestNotes");
            db.ExecuteNonQuery("INSERT INTO TestNotes (Note) VALUES ('second')");
            int second = db.GetIdentity("TestNotes");
            Assert.Equal(first + 1, second);
            Assert.Equal("second", db.GetRowByID(second, "TestNotes", "Id")["Note"].ToString());
            // No row has the next id, so GetRowByID returns null instead of throwing.
            Assert.Null(db.GetRowByID(second + 1, "TestNotes", "Id"));
        }

        [Fact]
        public void Data_object_writes_its_changes_back_through_the_select_text()
        {
            PastelDatabaseConnection db = CompanyDatabase.Seeded();
            var select = db.DBConnection.CreateCommand();
            select.CommandText = "Select * From CustomerMaster";
            // The data object is built from a select command on the database's own connection, and
            // Update writes back through that select text.
            var customers = new PastelDatabaseConnection.PastelDataObject(select);
            customers.Fill();
            // Straight after Fill nothing has changed, and GetChangedRows gives null rather than
            // an empty table.
            Assert.False(customers.ChangesMade());
            Assert.Null(customers.GetChangedRows());
            DataRow row = customers.Select("CustomerCode = 'CAP002'")[0];
            row["Balance"] = 10m;
            DataRow added = customers.NewRow();
            added["CustomerCode"] = "ZUL001";
            added["CustomerDesc"] = "Zulu Crafts";
            customers.AddRow(added);
            // With no row to skip, the new ZUL001 row counts as a duplicate. Passing that same row
            // as the one to skip leaves no other match.
            Assert.True(customers.DuplicateExists("CustomerCode", "ZUL001", null));
            Assert.False(customers.DuplicateExists("CustomerCode", "ZUL001", added));
            // One modified row (CAP002) plus one added row (ZUL001).
            Assert.Equal(2, customers.ChangedRowCount);
            customers.Update();
            // The six seeded customers plus ZUL001.
            Assert.Equal(7, db.RecordCount("Select * From CustomerMaster"));
            Assert.Equal(10m, db.FillNewDataTable("Select Balance From CustomerMaster WHERE CustomerCode = 'CAP002'").Rows[0][0]);
            // A second Dispose finds the shared connection already closed.
            db.Dispose();
            db.Dispose();
        }
    }

    internal static class PairsExtension
    {
        /// <summary>
        /// Pairs items two at a time, the first as key and the second as value. A trailing odd item
        /// is dropped, so five items give two pairs.
        /// </summary>
        public static IEnumerable<KeyValuePair<object, object>> Pairs(this object[] items)
        {
            for (int i = 0; i + 1 < items.Length; i += 2) yield return new KeyValuePair<object, object>(items[i], items[i + 1]);
        }
    }
}
