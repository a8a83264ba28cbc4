/*
 * Opens a local SQLite file through EF Core, declares seven tables on it, and defines the
 * audit-trail row type. Each construction stores the path and then calls EnsureCreated, which
 * makes the file and its tables when they are missing and leaves an existing database as it is.
 * OnConfiguring turns the stored path into the connection string, and OnModelCreating sets two
 * keys explicitly.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.EntityFrameworkCore;

namespace SelmeVia.Kernal.Data.EFCore.SQLite
{
    /// <summary>
    /// The local SQLite database (Globals.LocalDBpath) through EF Core; its tables are made on first use.
    /// </summary>
    [ComVisible(false)]
    public class SqliteDbContext : DbContext
    {
        readonly string path;

        public SqliteDbContext() : this(Globals.LocalDBpath)
        {
        }

        public SqliteDbContext(string path)
        {
            // This must be set before EnsureCreated, because that call makes EF Core configure the
            // context and OnConfiguring reads this field.
            this.path = path;
            Database.EnsureCreated();
        }

        public DbSet<tblYodleeAuditTrail> tblBankAuditTrails { get; set; }
        public DbSet<tblXIDCustomers> tblXIDCustomers { get; set; }
        public DbSet<tblXIDPayslips> tblXIDPayslips { get; set; }
        public DbSet<tblClientAccess> tblClientAccess { get; set; }
        public DbSet<tblYodleeFeedsRequest> tblYodleeFeedsRequest { get; set; }
        public DbSet<SelmeVia.Models.tblYodleeBankTransaction> tblYodleeBankTransactions { get; set; }
        public DbSet<tblYodleeBankAccount> tblYodleeBankAccounts { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SelmeVia.Models.tblYodleeBankTransaction>().HasKey(t => t.UniqueID);
            // Composite key: one user may hold many accounts, and a row matches only when both
            // parts match.
            modelBuilder.Entity<tblYodleeBankAccount>().HasKey(a => new { a.UserGuid, a.BankAccGuid });
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite("Data Source=" + path);
        }
    }

    /// <summary>
    /// One entry of the bank feed audit trail.
    /// </summary>
    [ComVisible(false)]
    public class tblYodleeAuditTrail
    {
        /// <summary>
        /// By EF Core convention, an int property named ID is the key, and the database fills it on
        /// insert.
        /// </summary>
        public int ID { get; set; }
        public string UserGuid { get; set; }
        public string Type { get; set; }
        public DateTime CreateDate { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
    }
}
