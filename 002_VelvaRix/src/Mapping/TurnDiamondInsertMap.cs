/*
 * Maps the TurnDiamondInsert entity to its table for NHibernate, with lazy proxies and keys
 * assigned by the database identity column.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class TurnDiamondInsertMap:ClassMap<TurnDiamondInsert>
 {
  public TurnDiamondInsertMap()
  {
   Table("TurnDiamondInsert");
   LazyLoad();

   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   // The brackets keep a column name that contains a space together as one identifier in the
   // generated SQL.
   Map(x => x.IncludedAngle).Column("[Included Angle]").Not.Nullable();
   Map(x => x.InscribedCircle).Column("[Inscribed Circle]").Not.Nullable();
   Map(x => x.Radius).Column("Radius").Not.Nullable();
   // Property Tmc maps to the upper-case column TMC.
   Map(x => x.Tmc).Column("TMC");
   Map(x => x.Comment).Column("Comment");
   Map(x => x.CoolantType).Column("CoolantType");
   Map(x => x.InsertThickness).Column("Insert_Thickness");
   Map(x => x.ReliefAngle).Column("Relief_Angle");
   Map(x => x.ToolId).Column("ToolID");
   Map(x => x.Description).Column("Description");
  }
 }
}
