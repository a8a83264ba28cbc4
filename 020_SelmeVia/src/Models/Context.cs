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
        /// classes, or queries fail at run time. Without the host's connection string "Context", the
        /// connection comes from ModelConnectionFactory.
        /// </summary>
        static Context() {
            Database.SetInitializer<Context>(null);
            Database.DefaultConnectionFactory = new Infrastructure.ModelConnectionFactory();
        }
        
        public Context() {
        }
        
        public DbSet<tblYodleeBankTransaction> tblYodleeBankTransactions {
            get {
                return tblYodleeBankTransactionsField;
            }
            set {
                tblYodleeBankTransactionsField = value;
            }
        }
        
        public DbSet<tblYodleeFeedsRequest> tblYodleeFeedsRequests {
            get {
                return tblYodleeFeedsRequestsField;
            }
            set {
                tblYodleeFeedsRequestsField = value;
            }
        }
        
        public DbSet<tblYodleeUserAccount> tblYodleeUserAccounts {
            get {
                return tblYodleeUserAccountsField;
            }
            set {
                tblYodleeUserAccountsField = value;
            }
        }
        
        public DbSet<tblYodleeUser> tblYodleeUsers {
            get {
                return tblYodleeUsersField;
            }
            set {
                tblYodleeUsersField = value;
            }
        }
        
        public DbSet<tblMobilityDataSync> tblMobilityDataSyncs {
            get {
                return tblMobilityDataSyncsField;
            }
            set {
                tblMobilityDataSyncsField = value;
            }
        }
        
        /// <summary>
        /// The bank feed tables by their maps; the mobility companies in tblMobilityDataSync, keyed
        /// by ID, their columns named as their properties.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder) {
            modelBuilder.Configurations.Add(new Mapping.tblYodleeBankTransactionMap());
            modelBuilder.Configurations.Add(new Mapping.tblYodleeFeedsRequestMap());
            modelBuilder.Configurations.Add(new Mapping.tblYodleeUserAccountMap());
            modelBuilder.Configurations.Add(new Mapping.tblYodleeUserMap());
            modelBuilder.Entity<tblMobilityDataSync>().ToTable("tblMobilityDataSync", "dbo");
        }
        private void ImportTable(DataTable table) {
        }
    }
}
