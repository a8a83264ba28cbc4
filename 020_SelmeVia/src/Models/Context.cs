namespace SelmeVia.Models {
    using System.Data.Entity;
    using System.Runtime.InteropServices;
    using System.Data;
    using System.Data.Entity.Infrastructure;
    
    
    /// <summary>
    /// Context over the bank-feed tables and the mobile data-sync settings, one set per table.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class Context : DbContext {

        private DbSet<tblYodleeBankTransaction> tblYodleeBankTransactionsField;

        private DbSet<tblYodleeFeedsRequest> tblYodleeFeedsRequestsField;

        private DbSet<tblYodleeUserAccount> tblYodleeUserAccountsField;

        private DbSet<tblYodleeUser> tblYodleeUsersField;

        private DbSet<tblMobilityDataSync> tblMobilityDataSyncsField;
        
        /// <summary>
        /// Passing null turns off the Entity Framework initializer, so this context never creates,
        /// drops or migrates the database. The tables must already exist and match these entity
        /// classes, or queries fail at run time.
        /// </summary>
        static Context() {
            Database.SetInitializer<Context>(null);
        }
        
        public Context() {
        }
        
        public DbSet<tblYodleeBankTransaction> tblYodleeBankTransactions {
            get {
                return null;
            }
            set {
            }
        }
        
        public DbSet<tblYodleeFeedsRequest> tblYodleeFeedsRequests {
            get {
                return null;
            }
            set {
            }
        }
        
        public DbSet<tblYodleeUserAccount> tblYodleeUserAccounts {
            get {
                return null;
            }
            set {
            }
        }
        
        public DbSet<tblYodleeUser> tblYodleeUsers {
            get {
                return null;
            }
            set {
            }
        }
        
        public DbSet<tblMobilityDataSync> tblMobilityDataSyncs {
            get {
                return null;
            }
            set {
            }
        }
        
        /// <summary>
        /// Nothing is configured here, so the default Entity Framework conventions decide the table
        /// and column mapping.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder) {
        }
        private void ImportTable(DataTable table) {
        }
    }
}
