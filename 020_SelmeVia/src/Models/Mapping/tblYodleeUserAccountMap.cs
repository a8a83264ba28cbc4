/*
 * Maps tblYodleeUserAccount to dbo.tblYodleeUserAccount. The key is the pair of UserGuid and
 * BankAccGuid, so each user has at most one row per bank account, and the same bank account can
 * appear under different users. Five descriptive text columns are required and limited to 50
 * characters. The cashbook number goes in the column iCashbookNum.
 */
using System.Runtime.InteropServices;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SelmeVia.Models.Mapping
{
    [ComVisibleAttribute(false)]
    public class tblYodleeUserAccountMap : EntityTypeConfiguration<tblYodleeUserAccount>
    {
        public tblYodleeUserAccountMap()
        {
            // Primary Key
            this.HasKey(t => new { t.UserGuid, t.BankAccGuid });

            // Properties
            this.Property(t => t.AccountType)
                .IsRequired()
                .HasMaxLength(50);

            this.Property(t => t.BankName)
                .IsRequired()
                .HasMaxLength(50);

            this.Property(t => t.AccountName)
                .IsRequired()
                .HasMaxLength(50);

            this.Property(t => t.AccountDisplayName)
                .IsRequired()
                .HasMaxLength(50);

            this.Property(t => t.AccountHolderName)
                .IsRequired()
                .HasMaxLength(50);

            // Table & Column Mappings
            this.ToTable("tblYodleeUserAccount", "dbo");
            this.Property(t => t.UserGuid).HasColumnName("UserGuid");
            this.Property(t => t.BankAccGuid).HasColumnName("BankAccGuid");
            this.Property(t => t.BankGuid).HasColumnName("BankGuid");
            this.Property(t => t.CompanyGuid).HasColumnName("CompanyGuid");
            this.Property(t => t.AccountType).HasColumnName("AccountType");
            this.Property(t => t.BankName).HasColumnName("BankName");
            this.Property(t => t.AccountName).HasColumnName("AccountName");
            this.Property(t => t.AccountDisplayName).HasColumnName("AccountDisplayName");
            this.Property(t => t.AccountHolderName).HasColumnName("AccountHolderName");
            // Maps a nullable short, so a missing cashbook number is stored as NULL.
            this.Property(t => t.CashBookNum).HasColumnName("iCashbookNum");
            this.Property(t => t.iActive).HasColumnName("iActive");
            this.Property(t => t.DateCreated).HasColumnName("DateCreated");
        }
    }
}
