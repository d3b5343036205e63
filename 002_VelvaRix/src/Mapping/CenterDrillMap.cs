/*
 * Maps the CenterDrill entity to its same-named table for NHibernate, with rows loaded behind lazy
 * proxies and IDs taken from the increment generator, as in the bores map.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class CenterDrillMap : ClassMap<CenterDrill>
 {
  public CenterDrillMap()
  {
   Table("CenterDrill");
   LazyLoad();
   Id(x => x.Id).GeneratedBy.Increment().Column("ID");
   // ToolID, SizeDesignation, NumberOfTeeth, TmcID, Comment and CoolantType have no Not.Nullable,
   // so these properties may be stored as null.
   Map(x => x.ToolId).Column("ToolID");
   Map(x => x.SizeDesignation).Column("SizeDesignation");
   Map(x => x.BodyDiameter).Column("BodyDiameter").Not.Nullable();
   Map(x => x.DrillDiameter).Column("DrillDiameter").Not.Nullable();
   Map(x => x.CounterSinkAngle).Column("CounterSinkAngle").Not.Nullable();
   Map(x => x.TipAngle).Column("TipAngle").Not.Nullable();
   Map(x => x.DrillLength).Column("DrillLength").Not.Nullable();
   Map(x => x.OverallLength).Column("OverallLength").Not.Nullable();
   Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
   Map(x => x.NumberOfTeeth).Column("NumberOfTeeth");
   Map(x => x.TmcId).Column("TmcID");
   Map(x => x.Comment).Column("Comment");
   Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
   Map(x => x.CoolantType).Column("CoolantType");
  }
 }
}
