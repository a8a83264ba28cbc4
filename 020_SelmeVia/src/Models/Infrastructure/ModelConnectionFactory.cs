using System.Data.Common;
using System.Data.Entity.Infrastructure;

namespace SelmeVia.Models.Infrastructure
{
    /// <summary>
    /// Hands Entity Framework the connection for a name or connection string.
    /// </summary>
    internal class ModelConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return null;
        }
    }
}
