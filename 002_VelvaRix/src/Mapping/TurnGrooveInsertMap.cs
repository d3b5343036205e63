/*
 * Maps the TurnGrooveInsert entity to its table for NHibernate with lazy proxies. IDs come from
 * the database identity column, so saving a new insert triggers an immediate INSERT.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class TurnGrooveInsertMap:ClassMap<TurnGrooveInsert>
 {
  public TurnGrooveInsertMap()
  {
   Table("TurnGrooveInsert");
   LazyLoad();

   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   Map(x => x.Radius1).Column("Radius1").Not.Nullable();
   Map(x => x.Radius2).Column("Radius2").Not.Nullable();
   Map(x => x.Width).Column("Width").Not.Nullable();
   Map(x => x.Length).Column("Length").Not.Nullable();
   Map(x => x.Reference).Column("Reference").Not.Nullable();
   // From TMC onward no column is marked Not.Nullable, so all of these may hold null.
   Map(x => x.Tmc).Column("TMC");
   Map(x => x.Comment).Column("Comment");
   Map(x => x.CoolantType).Column("CoolantType");
   Map(x => x.InsertThickness).Column("Insert_Thickness");
   Map(x => x.ReliefAngle).Column("Relief_Angle");
   Map(x => x.ToolId).Column("ToolID");
  }
 }
}
