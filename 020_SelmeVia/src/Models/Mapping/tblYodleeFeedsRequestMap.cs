/*
 * Maps tblYodleeFeedsRequest to dbo.tblYodleeFeedsRequest, keyed by the Guid stored in
 * YodleeFeedRequestGuid. This is the same column name the transaction map uses for its
 * FeedRequestID, which ties each transaction to its request. The status is stored as the integer
 * YodleeStatus.
 */
using System.Runtime.InteropServices;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SelmeVia.Models.Mapping
{
    [ComVisibleAttribute(false)]
    public class tblYodleeFeedsRequestMap : EntityTypeConfiguration<tblYodleeFeedsRequest>
    {
        public tblYodleeFeedsRequestMap()
        {
            // Primary Key
            this.HasKey(t => t.FeedRequestID);

            // Properties
         
            this.Property(t => t.ErrorMessage)
                .IsRequired()
                .HasMaxLength(500);

            // Table & Column Mappings
            this.ToTable("tblYodleeFeedsRequest", "dbo");

            this.Property(t => t.FeedRequestID).HasColumnName("YodleeFeedRequestGuid");
            this.Property(t => t.UserGuid).HasColumnName("UserGuid");
            this.Property(t => t.BankAccGuid).HasColumnName("BankAccGuid");
            // Only the integer is stored here; the entity's RequestStatus enum is computed from
            // it.
            this.Property(t => t.StatusID).HasColumnName("YodleeStatus");
            this.Property(t => t.dtRequested).HasColumnName("dtRequested");
            this.Property(t => t.dtRequestedCompleted).HasColumnName("dtRequestedCompleted");
            this.Property(t => t.TransStartDate).HasColumnName("TransactionStartDate");
            this.Property(t => t.iActive).HasColumnName("iActive");
            this.Property(t => t.LastLiveStatusCheck).HasColumnName("dtLastLiveCheck");
            this.Property(t => t.ErrorMessage).HasColumnName("FeedError");
            this.Property(t => t.Completed).HasColumnName("Completed");
            this.Property(t => t.Imported).HasColumnName("Imported");
            this.Property(t => t.BMImported).HasColumnName("BMImported");
            this.Property(t => t.BMDateUpdated).HasColumnName("BMDateUpdated");
        }
    }
}
