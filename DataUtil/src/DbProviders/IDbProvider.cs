using System.Data.Common;

namespace DataUtil.DbProviders
{
    /// <summary>
    /// A database that SQLUtility's callers reach: its connection string, new connections to it and
    /// its provider's factory (for the parameters of GetDbParameters).
    /// </summary>
    public interface IDbProvider
    {
        string ConnectionString { get; set; }

        /// <summary>
        /// A new, unopened connection with ConnectionString.
        /// </summary>
        DbConnection CreateNewConn();

        DbConnection CreateNewConn(string DefaultConnStr);

        DbProviderFactory DBProviderFactory { get; set; }
    }
}
