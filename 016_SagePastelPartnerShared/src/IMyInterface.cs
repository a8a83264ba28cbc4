/*
 * Declares a database helper that holds a connection string and one of two database kinds, and
 * runs script files and count queries.
 */
using System;

namespace Sage.Pastel.Partner.Shared
{
    public interface IMyInterface
    {
        String ConnectionString { get; set; }

        enmDatabaseType DatabaseType { get; set; }

        bool ExecuteScript(string scriptFile);

        int RecordCount(string query);

        void Dispose();

    }

    public enum enmDatabaseType
    {
        dbtPervasive,
        dbtMSSql
    }

}
