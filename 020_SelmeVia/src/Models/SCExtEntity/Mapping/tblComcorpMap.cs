namespace SelmeVia.Models.SCExtEntity.Mapping
{
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;


    public partial class tblComcorpMap : EntityTypeConfiguration<tblComCorp>
    {
        /// <summary>
        /// Fluent configuration type for tblComCorp entities.
        /// </summary>
        public tblComcorpMap()
        {



        }
    }
}
