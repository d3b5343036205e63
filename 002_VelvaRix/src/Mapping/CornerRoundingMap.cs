/*
 * Maps the CornerRounding entity to the CornerRounding table for NHibernate, column by column,
 * with rows loaded behind lazy proxies.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class CornerRoundingMap : ClassMap<CornerRounding>
 {
  public CornerRoundingMap()
  {
   Table("CornerRounding");
   LazyLoad();
   // Increment assigns IDs from an in-memory counter that starts at the table's largest ID, so the
   // database does not generate them.
   Id(x => x.Id).GeneratedBy.Increment().Column("ID");
   Map(x => x.ToolId).Column("ToolID");
   Map(x => x.Radius).Column("Radius").Not.Nullable();
   Map(x => x.EffectiveDiameter).Column("EffectiveDiameter").Not.Nullable();
   Map(x => x.BodyDiameter).Column("BodyDiameter").Not.Nullable();
   Map(x => x.ShankDiameter).Column("ShankDiameter").Not.Nullable();
   Map(x => x.EffectiveLength).Column("EffectiveLength").Not.Nullable();
   Map(x => x.OverallLength).Column("OverallLength").Not.Nullable();
   Map(x => x.BodyLength).Column("BodyLength").Not.Nullable();
   Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
   Map(x => x.NumberOfTeeth).Column("NumberOfTeeth");
   // Property TmcId maps to column TmcID, and the explicit name keeps that capitalisation.
   Map(x => x.TmcId).Column("TmcID");
   Map(x => x.Comment).Column("Comment");
   Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
   Map(x => x.CoolantType).Column("CoolantType");
  }
 }
}
