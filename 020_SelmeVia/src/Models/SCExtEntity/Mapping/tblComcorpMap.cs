namespace SelmeVia.Models.SCExtEntity.Mapping
{
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;


    public partial class tblComcorpMap : EntityTypeConfiguration<tblComCorp>
    {
        /// <summary>
        /// Fluent configuration type for tblComCorp entities: the server table dbo.tblComCorp,
        /// keyed by ID.
        /// </summary>
        public tblComcorpMap()
        {
            this.HasKey(t => t.ID);
            this.ToTable("tblComCorp", "dbo");
        }
    }
}
