/*
 * Maps the TurnTriangleInsert entity to its table for NHibernate with lazy proxies. Its columns
 * match the hexagon insert map's, plus Vendor.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class TurnTriangleInsertMap:ClassMap<TurnTriangleInsert>
 {
  public TurnTriangleInsertMap()
  {
   Table("TurnTriangleInsert");
   LazyLoad();

   // Identity leaves ID generation to the database, so a new entity is inserted at save time to
   // obtain its key.
   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   // The spaced column names are bracketed, as in the hexagon and trigon maps.
   Map(x => x.IncludedAngle).Column("[Included Angle]").Not.Nullable();
   Map(x => x.InscribedCircle).Column("[Inscribed Circle]").Not.Nullable();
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
