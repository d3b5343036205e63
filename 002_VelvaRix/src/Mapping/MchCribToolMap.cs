/*
 * Maps the MchCribTool entity onto the MchCribTool table for FluentNHibernate, one column per
 * property. The ID is generated by NHibernate rather than by the database. Most tool and station
 * fields are required, while the source, key parameters, sub-station, station and gage offset
 * columns may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class MchCribToolMap : ClassMap<MchCribTool>
    {
        public MchCribToolMap()
        {
            Table("MchCribTool");
            // Increment makes NHibernate read the table's highest ID and hand out the next values
            // itself, so the database assigns nothing on insert.
            Id(x => x.Id)
                .GeneratedBy.Increment()
                .Column("ID");
            // Not.Nullable emits NOT NULL when NHibernate generates the schema, and lets
            // NHibernate reject a null value before it sends the insert.
            Map(x => x.CribID).Column("CribID").Not.Nullable();
            Map(x => x.ToolType).Column("ToolType").Not.Nullable();
            Map(x => x.ToolId).Column("ToolID").Not.Nullable();
            Map(x => x.TabRecSource).Column("TabRecSource");
            Map(x => x.StnNo).Column("StnNo").Not.Nullable();
            Map(x => x.KeyParams).Column("KeyParams");
            Map(x => x.HolderId).Column("HolderID").Not.Nullable();
            Map(x => x.CombId).Column("CombID").Not.Nullable();
            Map(x => x.AsmId).Column("AsmID").Not.Nullable();
            // Column names with underscores differ from the property names, so each one is spelled
            // out here.
            Map(x => x.DiameterOffset).Column("Diameter_Offset").Not.Nullable();
            Map(x => x.LengthOffset).Column("Length_Offset").Not.Nullable();
            Map(x => x.SubStationNumber).Column("Sub_Station_Number");
            Map(x => x.StationId).Column("Station_ID");
            Map(x => x.GageOffsetX).Column("Gage_Offset_X");
            Map(x => x.GageOffsetY).Column("Gage_Offset_Y");
            Map(x => x.GageOffsetZ).Column("Gage_Offset_Z");
        }
        
    }
}
