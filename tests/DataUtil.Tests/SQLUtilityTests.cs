/*
 * Checks that SQLUtility runs commands, scalar queries and transactions through a database
 * provider that a registered locator supplies. A nested provider hands out VistaDB connections for
 * one connection string. The static constructor registers it once, and each test instance creates
 * a fresh temporary database file and points the shared provider at it before the test body runs.
 * Dispose deletes that file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using DataUtil.DataLayer;
using DataUtil.DataUtils;
using DataUtil.DbProviders;
using VistaDB.DDA;
using VistaDB.Provider;
using Xunit;

namespace DataUtil.Tests
{
    public class SQLUtilityTests : IDisposable
    {
        // A host's provider, as 017's VistaDBProvider is: a VistaDB database file.
        class FileProvider : IDbProvider
        {
            public string ConnectionString { get; set; }
            public DbConnection CreateNewConn() { return CreateNewConn(ConnectionString); }
            public DbConnection CreateNewConn(string DefaultConnStr) { return new VistaDBConnection(DefaultConnStr); }
            /// <summary>
            /// Parameters reads this factory to build parameter objects; setting it is refused.
            /// </summary>
            public DbProviderFactory DBProviderFactory { get { return VistaDBProviderFactory.Instance; } set { throw new NotSupportedException(); } }
        }

        static readonly FileProvider Provider = new FileProvider();

        static SQLUtilityTests()
        {
            // A static constructor runs once per AppDomain, so the delegate is added once; adding
            // it in the instance constructor would stack one more delegate for every test.
            SQLUtility.ProviderLocator += delegate { return Provider; };
        }

        /// <summary>
        /// A new GUID per instance, and one instance per test, so each test works on an empty
        /// database file of its own.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "datautil-" + Guid.NewGuid().ToString("N") + ".vdb5");

        public SQLUtilityTests()
        {
            VistaDBEngine.Connections.OpenDDA().CreateDatabase(file, false, null);
            // Setting the shared provider's string is what points the locator, and so
            // DefaultProvider, at this test's file.
            Provider.ConnectionString = "Data Source=" + file;
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        static DbParameter[] Parameters(OrderedTable tbl)
        {
            // The @ prefix matches the names in the SQL: the key table's OrganisationID becomes
            // @OrganisationID.
            return SQLUtility.GetDbParameters<DbParameter>(tbl, SQLUtility.DefaultProvider.DBProviderFactory, "@");
        }

        [Fact]
        public void CommandsAndScalarsRunThroughTheHostsProvider()
        {
            Assert.True(SQLUtility.HasProviderLocatorDelegate);
            DbConnection conn = SQLUtility.DefaultProvider.CreateNewConn();
            SQLUtility.ExecuteCommand(conn, "CREATE TABLE CloudOrganisation (OrganisationID nvarchar(50) NOT NULL PRIMARY KEY, Token nvarchar(200) NULL, TokenModifiedDate datetime NULL)", true);
            // A call passed true leaves the connection closed afterwards.
            Assert.Equal(ConnectionState.Closed, conn.State);

            var key = new OrderedTable { ["OrganisationID"] = "org-1" };
            // No row matches yet, so the scalar is null.
            Assert.Null(SQLUtility.ExecuteCommandScaler(conn, "SELECT Token FROM CloudOrganisation WHERE OrganisationID = @OrganisationID", Parameters(key), true));

            var row = new OrderedTable { ["OrganisationID"] = "org-1", ["Token"] = "abc", ["TokenModifiedDate"] = new DateTime(2024, 5, 6) };
            Assert.Equal(1, SQLUtility.ExecuteCommand(conn, "INSERT INTO CloudOrganisation(OrganisationID, Token, TokenModifiedDate) VALUES(@OrganisationID, @Token, @TokenModifiedDate)", Parameters(row), true));
            Assert.Equal("abc", SQLUtility.ExecuteCommandScaler(conn, "SELECT Token FROM CloudOrganisation WHERE OrganisationID = @OrganisationID", Parameters(key), true));
            Assert.Equal(1, SQLUtility.ExecuteCommandScaler(conn, "SELECT count(*) FROM CloudOrganisation", false));

            // A stored NULL comes back as DBNull, not null, so a caller can tell it from no row.
            row["Token"] = null;
            SQLUtility.ExecuteCommand(conn, "UPDATE CloudOrganisation SET Token = @Token WHERE OrganisationID = @OrganisationID", Parameters(row), true);
            Assert.Equal(DBNull.Value, SQLUtility.ExecuteCommandScaler(conn, "SELECT Token FROM CloudOrganisation WHERE OrganisationID = @OrganisationID", Parameters(key), true));
        }

        [Fact]
        public void AFailedCommandInATransactionIsRolledBackByTheCaller()
        {
            DbConnection conn = SQLUtility.DefaultProvider.CreateNewConn();
            SQLUtility.ExecuteCommand(conn, "CREATE TABLE T (ID int NOT NULL PRIMARY KEY)", false);
            // BeginTransaction needs an open connection, which the previous call, passed false,
            // left open.
            DbTransaction trans = conn.BeginTransaction();
            SQLUtility.ExecuteCommand(conn, trans, "INSERT INTO T VALUES (1)", false);
            // Inserting 1 again breaks the primary key, so the command throws.
            Assert.ThrowsAny<DbException>(() => SQLUtility.ExecuteCommand(conn, trans, "INSERT INTO T VALUES (1)", false));
            trans.Rollback();
            // The rollback removes the first insert as well, so the count is 0.
            Assert.Equal(0, SQLUtility.ExecuteCommandScaler(conn, "SELECT count(*) FROM T", true));
        }
    }
}
