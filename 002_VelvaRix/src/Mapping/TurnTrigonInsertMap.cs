/*
 * Maps the TurnTrigonInsert entity to its table for NHibernate with lazy proxies and identity
 * keys, using the same columns as the triangle insert map.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class TurnTrigonInsertMap:ClassMap<TurnTrigonInsert>
 {
  public TurnTrigonInsertMap()
  {
   Table("TurnTrigonInsert");
   LazyLoad();

   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   // The spaced column names are bracketed, matching the triangle and hexagon maps.
   Map(x => x.IncludedAngle).Column("[Included Angle]").Not.Nullable();
   Map(x => x.InscribedCircle).Column("[Inscribed Circle]").Not.Nullable();
   // IncludedAngle, InscribedCircle and Radius are the only Not.Nullable columns, and Vendor and
   // the rest may be null.
   Map(x => x.Radius).Column("Radius").Not.Nullable();
   Map(x => x.Tmc).Column("TMC");
   Map(x => x.Comment).Column("Comment");
   Map(x => x.CoolantType).Column("CoolantType");
   Map(x => x.InsertThickness).Column("Insert_Thickness");
   Map(x => x.ReliefAngle).Column("Relief_Angle");
   Map(x => x.ToolId).Column("ToolID");
   Map(x => x.Vendor).Column("Vendor");
  }
 }
}
