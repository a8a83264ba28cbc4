using System.Data.Entity;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.DataLayer;

namespace SelmeVia.Kernal.Data
{
    /// <summary>
    /// The library's shared Entity Framework contexts: the server tables (SDb) and the local HTTP
    /// port bindings (RootDB), each made on first use and kept for the process.
    /// </summary>
    [ComVisible(false)]
    public static class GDB
    {
        static SelmeVia.Models.Context sdb;
        static Root_DB rootDB;

        public static SelmeVia.Models.Context SDb
        {
            get { return sdb ?? (sdb = new SelmeVia.Models.Context()); }
        }

        public static Root_DB RootDB
        {
            get { return rootDB ?? (rootDB = new Root_DB()); }
        }
    }

    /// <summary>
    /// The HTTP port that each user on each machine listens on; connection string "Root_DB".
    /// </summary>
    [ComVisible(false)]
    public class Root_DB : DbContext
    {
        public Root_DB() : base("Name=Root_DB")
        {
        }

        public DbSet<HttpPort> HttpPorts { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<HttpPort>().HasKey(p => new { p.LogonUser, p.MachineName });
        }
    }

    [ComVisible(false)]
    public static class NetworkUtil
    {
        /// <summary>
        /// Whether any network connection is up.
        /// </summary>
        public static bool CurrentNetworkState()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
