/*
 * Maps tblYodleeUser to dbo.tblYodleeUsers, with one row per UserGuid. It holds the account
 * identifier and the email, both required.
 */
using System.Runtime.InteropServices;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SelmeVia.Models.Mapping
{
    [ComVisibleAttribute(false)]
    public class tblYodleeUserMap : EntityTypeConfiguration<tblYodleeUser>
    {
        public tblYodleeUserMap()
        {
            // Primary Key
            this.HasKey(t => t.UserGuid);

            // Properties
         
            this.Property(t => t.AccountID)
                .IsRequired()
                .HasMaxLength(50);

            // A null Email, or one longer than 200 characters, fails validation on SaveChanges.
            this.Property(t => t.Email)
                .IsRequired()
                .HasMaxLength(200);

            // Table & Column Mappings
            this.ToTable("tblYodleeUsers", "dbo");
            this.Property(t => t.UserGuid).HasColumnName("UserGuid");
            this.Property(t => t.AccountID).HasColumnName("YodleeAccount");
            this.Property(t => t.Email).HasColumnName("Email");
        }
    }
}
