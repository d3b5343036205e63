/*
 * Maps MtToolCrib onto the MTToolCrib table, one column per property, with a database-generated
 * ID. It shares most tool, holder and station columns with MchCribTool but has no crib ID column.
 * It adds station type, holder orientation, protrusion, X/Z offset and tip-offset columns.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class MtToolCribMap : ClassMap<MtToolCrib>
    {
        public MtToolCribMap()
        {
            Table("MTToolCrib");
            LazyLoad();
            // The ID comes from a database identity column, unlike MchCribTool, which uses
            // Increment.
            Id(x => x.Id)
                .GeneratedBy.Identity()
                .Column("ID");
            Map(x => x.ToolType).Column("ToolType").Not.Nullable();
            Map(x => x.ToolId).Column("ToolID").Not.Nullable();
            Map(x => x.TabRecSource).Column("TabRecSource");
            Map(x => x.StnNo).Column("StnNo").Not.Nullable();
            Map(x => x.KeyParams).Column("KeyParams");
            Map(x => x.HolderId).Column("HolderID").Not.Nullable();
            Map(x => x.CombId).Column("CombID").Not.Nullable();
            Map(x => x.AsmId).Column("AsmID").Not.Nullable();
            // StationType is the only required column here that MchCribTool lacks.
            Map(x => x.StationType).Column("StationType").Not.Nullable();
            // Both offset columns may be null here, while in MchCribTool they are required.
            Map(x => x.DiameterOffset).Column("Diameter_Offset");
            Map(x => x.LengthOffset).Column("Length_Offset");
            Map(x => x.HolderOrientation).Column("Holder_Orientation");
            Map(x => x.ZProtrusion).Column("Z_Protrusion");
            Map(x => x.XProtrusion).Column("X_Protrusion");
            Map(x => x.SubStationNumber).Column("Sub_Station_Number");
            Map(x => x.StationId).Column("Station_ID");
            Map(x => x.GageOffsetX).Column("Gage_Offset_X");
            Map(x => x.GageOffsetY).Column("Gage_Offset_Y");
            Map(x => x.GageOffsetZ).Column("Gage_Offset_Z");
            Map(x => x.ZOffset).Column("Z_Offset");
            Map(x => x.XOffset).Column("X_Offset");
            Map(x => x.UseAutomaticTipOffset).Column("Use_Automatic_Tip_Offset");
        }
    }
}
