/*
 * Maps tblYodleeBankTransaction to dbo.tblYodleeBankTransactions. The table assigns UniqueID
 * itself, and several columns have names unlike their properties.
 */
using System.Runtime.InteropServices;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SelmeVia.Models.Mapping
{
    [ComVisibleAttribute(false)]
    public class tblYodleeBankTransactionMap : EntityTypeConfiguration<tblYodleeBankTransaction>
    {
        public tblYodleeBankTransactionMap()
        {
            // Primary Key
            this.HasKey(t => t.UniqueID);

            // Properties
         
            this.Property(t => t.Description)
                .IsRequired()
                .HasMaxLength(1000);

            // Because the key is an identity column, any UniqueID set before insert is ignored,
            // and the value the database generates is read back into the entity after SaveChanges.
            this.Property(t => t.UniqueID)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // Table & Column Mappings
            this.ToTable("tblYodleeBankTransactions", "dbo");
            this.Property(t => t.FeedRequestID).HasColumnName("YodleeFeedRequestGuid");
            // The bank account Guid is stored in the column uAccount.
            this.Property(t => t.BankAccGuid).HasColumnName("uAccount");
            this.Property(t => t.UserGuid).HasColumnName("UserGuid");
            this.Property(t => t.Description).HasColumnName("sDescription");
            this.Property(t => t.Amount).HasColumnName("iAmount");
            this.Property(t => t.UniqueID).HasColumnName("UniqueID");
            this.Property(t => t.TransDate).HasColumnName("dDate");
            this.Property(t => t.dtStamp).HasColumnName("dtStamp");
        }
    }
}
