using System.Data.Common;
using System.Data.Entity.Infrastructure;

namespace SelmeVia.Models.Infrastructure
{
    /// <summary>
    /// Hands Entity Framework the connection for a name or connection string: a connection string
    /// as it is; for a name, the server database that the data folder's connection file names
    /// (SQLUtility's SCServices connection).
    /// </summary>
    internal class ModelConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            DbConnection connection = Kernal.SQLUtility.DBProviderFactory.CreateConnection();
            connection.ConnectionString = nameOrConnectionString.Contains("=") ? nameOrConnectionString : Kernal.SQLUtility.DefaultConnStr_SCServices;
            return connection;
        }
    }
}
