/*
 * Maps the tblMobilityDataSync entity to the dbo.tblMobilityDataSync table for Entity Framework. A
 * row is identified by the combination of UserGuid, RelationGuid and DBsent, so two tracked
 * entities sharing all three values count as the same record. Each column name repeats its
 * property name, so renaming a property keeps the existing column.
 */
using System.Runtime.InteropServices;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SelmeVia.Models.Mapping
{
    [ComVisible(false)]
    public class tblMobilityDataSyncMap : EntityTypeConfiguration<tblMobilityDataSync>
    {
        public tblMobilityDataSyncMap()
        {
            // Primary Key
            HasKey(t => new { t.UserGuid, t.RelationGuid, t.DBsent });

            // Properties
            Property(t => t.UserGuid).HasColumnName("UserGuid");
            Property(t => t.RelationGuid).HasColumnName("RelationGuid");
            Property(t => t.DBsent).HasColumnName("DBsent");
            Property(t => t.iRecStamp).HasColumnName("iRecStamp");
            Property(t => t.id).HasColumnName("id");
            Property(t => t.HDid).HasColumnName("HDid");
            Property(t => t.DBreceived).HasColumnName("DBreceived");
            Property(t => t.RecordStamp).HasColumnName("RecordStamp");
            Property(t => t.iRelationTableNum).HasColumnName("iRelationTableNum");

            // Table & Column Mappings
            ToTable("tblMobilityDataSync", "dbo");
        }
    }
}
