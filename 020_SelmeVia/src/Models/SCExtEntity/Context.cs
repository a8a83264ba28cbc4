/*
 * Entity Framework context that reads and writes tblComCorp rows through tblComCorps, taking its
 * connection from the configured connection string named Context and its table mapping from
 * tblComcorpMap.
 */
namespace SelmeVia.Models.SCExtEntity
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Infrastructure;
    using SelmeVia.Models.SCExtEntity.Mapping;


    using System.Runtime.CompilerServices;
    using System.Data.SqlClient;
    using System.Data.Common;
    using System.Data;


    public partial class Context : DbContext
    {

        static Context()
        {
            // Runs once, before the first Context is used; the null initializer stops Entity
            // Framework from creating or checking the database schema.
            Database.SetInitializer<Context>(null);
        }

        public Context()
            : base("Name=Context")
        {


        }


        public override int SaveChanges()
        {			
			return base.SaveChanges();
        }



        public DbSet<tblComCorp> tblComCorps { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new tblComcorpMap());
        }


        private void ProcessTable(DataTable table)
        {

          }
    }
}
