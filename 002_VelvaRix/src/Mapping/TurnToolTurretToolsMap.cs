/*
 * Maps the TurnToolTurretTools entity to its table for NHibernate with lazy proxies and identity
 * keys. ToolId, HolderId, StationId, CombinationId and AsmId are mapped as plain values rather
 * than as references, so NHibernate loads no related rows through them.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class TurnToolTurretToolsMap:ClassMap<TurnToolTurretTools>
 {
  public TurnToolTurretToolsMap()
  {
   Table("TurnToolTurretTools");
   LazyLoad();

   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   // ToolType, ToolID, StnNo, Combination_ID and AsmID are the only columns marked Not.Nullable,
   // and every other property may be stored as null.
   Map(x => x.ToolType).Column("ToolType").Not.Nullable();
   Map(x => x.ToolId).Column("ToolID").Not.Nullable();
   Map(x => x.TabRecSource).Column("TabRecSource");
   Map(x => x.StnNo).Column("StnNo").Not.Nullable();
   Map(x => x.KeyParams).Column("KeyParams");
   Map(x => x.HolderId).Column("HolderID");
   Map(x => x.DiameterOffset).Column("Diameter_Offset");
   Map(x => x.LengthOffset).Column("Length_Offset");
   Map(x => x.HolderOrientation).Column("Holder_Orientation");
   Map(x => x.ZProtrusion).Column("Z_Protrusion");
   Map(x => x.XProtrusion).Column("X_Protrusion");
   Map(x => x.UseAutomaticTipOffset).Column("Use_Automatic_Tip_Offset");
   Map(x => x.ZOffset).Column("Z_Offset");
   Map(x => x.XOffset).Column("X_Offset");
   Map(x => x.SubStationNumber).Column("Sub_Station_Number");
   Map(x => x.StationId).Column("Station_ID");
   Map(x => x.GageOffsetX).Column("Gage_Offset_X");
   Map(x => x.GageOffsetY).Column("Gage_Offset_Y");
   Map(x => x.GageOffsetZ).Column("Gage_Offset_Z");
   Map(x => x.CombinationId).Column("Combination_ID").Not.Nullable();
   Map(x => x.AsmId).Column("AsmID").Not.Nullable();
  }
 }
}
