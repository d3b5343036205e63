/*
 * Maps the CounterSink entity to its same-named table for NHibernate with lazy proxies. The
 * Not.Nullable calls make Diameter, CounterSinkAngle, Length, HandOfCut, Protrusion, ShankDia,
 * EndDia and ShoulderLen required.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class CounterSinkMap : ClassMap<CounterSink>
 {
  public CounterSinkMap()
  {
   Table("CounterSink");
   LazyLoad();
   // IDs come from NHibernate's increment generator rather than from a database identity, unlike
   // the turning maps.
   Id(x => x.Id).GeneratedBy.Increment().Column("ID");
   Map(x => x.ToolId).Column("ToolID");
   Map(x => x.SizeDesignation).Column("SizeDesignation");
   Map(x => x.Diameter).Column("Diameter").Not.Nullable();
   Map(x => x.CounterSinkAngle).Column("CounterSinkAngle").Not.Nullable();
   Map(x => x.Length).Column("Length").Not.Nullable();
   Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
   Map(x => x.NumberOfTeeth).Column("NumberOfTeeth");
   Map(x => x.TmcId).Column("TmcID");
   Map(x => x.Comment).Column("Comment");
   Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
   Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
   Map(x => x.EndDia).Column("EndDia").Not.Nullable();
   Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
   Map(x => x.CoolantType).Column("CoolantType");
  }
 }
}
