using System.Data.Entity;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using SelmeVia.Kernal.DataLayer;

namespace SelmeVia.Kernal.Data
{
    /// <summary>
    /// The library's Entity Framework contexts: the server tables (SDb), made on first use and kept
    /// for the process, and the local HTTP port bindings (RootDB), a new context each time so that
    /// a binding another process changed is read as it is now.
    /// </summary>
    [ComVisible(false)]
    public static class GDB
    {
        static SelmeVia.Models.Context sdb;

        public static SelmeVia.Models.Context SDb
        {
            get { return sdb ?? (sdb = new SelmeVia.Models.Context()); }
        }

        public static Root_DB RootDB
        {
            get { return new Root_DB(); }
        }
    }

    /// <summary>
    /// The HTTP port that each user on each machine listens on, in Root_DB.sqlite of the SDK's
    /// data folder (EF Core); the table is made on first use.
    /// </summary>
    [ComVisible(false)]
    public class Root_DB : Microsoft.EntityFrameworkCore.DbContext
    {
        public Root_DB()
        {
            Database.EnsureCreated();
        }

        public Microsoft.EntityFrameworkCore.DbSet<HttpPort> HttpPorts { get; set; }

        protected override void OnConfiguring(Microsoft.EntityFrameworkCore.DbContextOptionsBuilder optionsBuilder)
        {
            Microsoft.EntityFrameworkCore.SqliteDbContextOptionsBuilderExtensions.UseSqlite(optionsBuilder, "Data Source=" + System.IO.Path.Combine(Globals.DataPathSDK, "Root_DB.sqlite"));
        }

        protected override void OnModelCreating(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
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
