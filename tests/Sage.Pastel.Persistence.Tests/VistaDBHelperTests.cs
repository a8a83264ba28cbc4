/*
 * Tests the cashbook database helper on a VistaDB file in a fresh folder for each test. It covers
 * creating the database and its defaults, migrating an SQL CE database into it, and saving feeds
 * with their import dates. The constructor sets the static SettingsPath before building the
 * helper, and Scalar opens its own connection on the helper's connection string for each check.
 * Tests that start from nothing call CreateVistaDatabase and then InitializeSettings, in that
 * order.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using VistaDB.Provider;
using Xunit;

namespace Sage.Pastel.Persistence.Tests
{
    /// <summary>
    /// The cashbook database as the cashbook import (005) makes, upgrades and uses it, in a settings
    /// folder of its own (SettingsPath is static, so these tests stay in one class).
    /// </summary>
    public class VistaDBHelperTests : IDisposable
    {
        /// <summary>
        /// A Guid in the name keeps each test instance's database apart, and Dispose deletes the
        /// folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "persistence-" + Guid.NewGuid().ToString("N"));
        readonly VistaDBHelper helper;

        public VistaDBHelperTests()
        {
            Directory.CreateDirectory(folder);
            // The static path is set before the helper is created, so this test's database goes
            // into its own folder.
            VistaDBHelper.SettingsPath = folder;
            helper = new VistaDBHelper();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        void Create()
        {
            helper.CreateVistaDatabase();
            helper.InitializeSettings();
        }

        /// <summary>
        /// Opens and disposes a connection per query, so none is left open when Dispose deletes the
        /// folder.
        /// </summary>
        object Scalar(string sql)
        {
            using (var connection = new VistaDBConnection(helper.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void CreatesTheDatabaseWithItsSettingsAndOneReferenceSequencePerDay()
        {
            // Exists is false before any database file is made.
            Assert.False(helper.Exists);
            Create();
            helper.PopulateReferenceSequenceTable();
            Assert.True(helper.DBExists());
            // A new database reports version 17, while a migrated one keeps the version it had (16
            // below).
            Assert.Equal(17, helper.GetDBVersion());
            // One row for each day of a leap year, 366, so 29 February (0229) is there exactly
            // once.
            Assert.Equal(366, Scalar("select count(dateref) from ReferenceSequences"));
            Assert.Equal(1, Scalar("select count(1) from ReferenceSequences where dateref = '0229'"));

            // A second start adds nothing to tables that are already filled.
            helper.CreateVistaDatabase();
            helper.InitializeSettings();
            helper.PopulateReferenceSequenceTable();
            // InitializeSettings wrote three settings the first time and none the second.
            Assert.Equal(3, Scalar("select count(1) from Settings"));
            Assert.Equal(366, Scalar("select count(dateref) from ReferenceSequences"));
        }

        [Fact]
        public void MigratesAnSqlCeDatabaseIntoTheEmptyTables()
        {
            string sdf = Path.Combine(folder, "StatementData.sdf");
            // Builds an SQL CE file at version 16 with rows in each table the migrator copies,
            // plus an empty ReferenceSequences table.
            new SqlCeEngine("Data Source=" + sdf).CreateDatabase();
            using (var connection = new SqlCeConnection("Data Source=" + sdf))
            {
                connection.Open();
                var command = connection.CreateCommand();
                foreach (string sql in new[] {
                    "create table Settings ([Key] nvarchar(100), Value nvarchar(100))",
                    "insert into Settings values ('DBVersion', '16')",
                    "create table Statement (BatchID int not null, Date datetime not null, Description nvarchar(100) not null, Account nvarchar(50), Debit float, Credit float, ID int primary key, Posted bit)",
                    "insert into Statement values (4, '2023-05-04 00:00:00', 'Salary', '1000', null, 1234.56, 1, 0)",
                    "insert into Statement values (4, '2023-05-05 00:00:00', 'Charges', '3000', 19.99, null, 2, 1)",
                    "create table ImportHistory (ID int primary key, DateTime datetime, FileName nvarchar(100), FileDateTime datetime, BatchID int)",
                    "insert into ImportHistory values (1, '2023-05-06 10:00:00', 'may.sta', '2023-05-06 09:00:00', 4)",
                    "create table MatchRules (Keywords nvarchar(100) not null, Module int, Account nvarchar(20), ID int primary key, Priority int)",
                    "insert into MatchRules values ('SALARY', 1, '1000', 1, 1)",
                    "create table ReferenceSequences (dateref nvarchar(4) primary key not null, seq int not null default(0))" })
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            // As 005 upgrades an SQL CE database: create, migrate, then the settings' defaults.
            helper.CreateVistaDatabase();
            var migrator = new DataMigrator("Data Source=" + sdf, helper.ConnectionString);
            migrator.MigrateSqlCeToVistaDB();
            helper.InitializeSettings();

            Assert.Equal(16, helper.GetDBVersion());
            // Settings already held DBVersion from the migration, so InitializeSettings added none
            // of the three rows it writes into an empty table.
            Assert.Equal(1, Scalar("select count(1) from Settings"));
            Assert.Equal(1234.56, Scalar("select Credit from Statement where Description = 'Salary'"));
            // The SQL CE bit 1 reads back as true.
            Assert.Equal(true, Scalar("select Posted from Statement where ID = 2"));
            Assert.Equal("may.sta", Scalar("select FileName from ImportHistory"));
            Assert.Equal("SALARY", Scalar("select Keywords from MatchRules"));
            // The old database had no reference sequences, so the days of the year are added.
            Assert.Equal(366, Scalar("select count(dateref) from ReferenceSequences"));

            // Tables that hold rows are not copied again.
            migrator.MigrateSqlCeToVistaDB();
            // Two rows, not four, after the second migration.
            Assert.Equal(2, Scalar("select count(1) from Statement"));
        }

        [Fact]
        public void SavesFeedsAndGivesTheLastImportDates()
        {
            Create();
            string key = Guid.NewGuid().ToString();
            // Two feeds for one key and a third for another; the count of three below shows each
            // call adds a row.
            helper.SaveFeed(key, new DateTime(2023, 5, 1), new DateTime(2023, 5, 2, 8, 30, 0));
            helper.SaveFeed(key, new DateTime(2023, 5, 9), new DateTime(2023, 5, 10, 9, 0, 0));
            helper.SaveFeed(Guid.NewGuid().ToString(), new DateTime(2023, 6, 1), new DateTime(2023, 6, 2));

            // The last import date comes from the later of the two saves for the key, and the
            // statement date is that save's first argument.
            Assert.Equal(new DateTime(2023, 5, 10, 9, 0, 0), helper.GetLastImportDate(key));
            Assert.Equal(new DateTime(2023, 5, 9), helper.GetLastStatementImportDate(key));
            // An empty key gives the default DateTime.
            Assert.Equal(new DateTime(), helper.GetLastImportDate(""));
            // A key with no feeds gives a date about 100 days before now, checked within a day
            // either side.
            Assert.InRange(helper.GetLastImportDate(Guid.NewGuid().ToString()), DateTime.Now.AddDays(-101), DateTime.Now.AddDays(-99));
            // The key must parse as a Guid, and other text raises FormatException.
            Assert.Throws<FormatException>(() => helper.SaveFeed("not a key", DateTime.Now, DateTime.Now));

            // A store that holds feeds takes none from the older bank feeds store.
            helper.MigrateNorsaToFeeds(key);
            // The three feeds saved above remain, and nothing is added.
            Assert.Equal(3, Scalar("select count(1) from NorsaToFeeds"));
        }
    }
}
