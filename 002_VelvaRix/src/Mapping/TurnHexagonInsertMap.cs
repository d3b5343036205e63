using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 /// <summary>
 /// Maps TurnHexagonInsert with the same layout as the other polygon insert tables.
 /// </summary>
 public class TurnHexagonInsertMap:ClassMap<TurnHexagonInsert>
 {
  public TurnHexagonInsertMap()
  {
   Table("TurnHexagonInsert");
   LazyLoad();

   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   // The column names contain a space, so they are bracketed, as in the diamond insert map.
   Map(x => x.IncludedAngle).Column("[Included Angle]").Not.Nullable();
   Map(x => x.InscribedCircle).Column("[Inscribed Circle]").Not.Nullable();
   Map(x => x.Radius).Column("Radius").Not.Nullable();
   Map(x => x.Tmc).Column("TMC");
   Map(x => x.Comment).Column("Comment");
   Map(x => x.CoolantType).Column("CoolantType");
   Map(x => x.InsertThickness).Column("Insert_Thickness");
   Map(x => x.ReliefAngle).Column("Relief_Angle");
   Map(x => x.ToolId).Column("ToolID");
  }
 }
}
