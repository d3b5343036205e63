/*
 * Maps the Bores entity to the BORES table for NHibernate, one property per column. Rows load
 * behind lazy proxies, and each Not.Nullable column must hold a value before NHibernate writes the
 * row.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class BoresMap : ClassMap<Bores>
 {
  public BoresMap()
  {
   Table("BORES");
   LazyLoad();
   // The increment generator reads the table's highest ID once and then hands out the next values
   // in memory, so an ID exists before the insert.
   Id(x => x.Id).GeneratedBy.Increment().Column("ID");
   Map(x => x.NonInsBorToolId).Column("NonInsBorToolID");
   Map(x => x.MinBorDia).Column("MinBorDia").Not.Nullable();
   Map(x => x.MaxRadDepCut).Column("MaxRadDepCut").Not.Nullable();
   Map(x => x.RadAdjRange).Column("RadAdjRange").Not.Nullable();
   Map(x => x.MaxAxlCutLen).Column("MaxAxlCutLen").Not.Nullable();
   Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
   Map(x => x.IneffectiveLength).Column("[Ineffective Length]").Not.Nullable();
   Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
   Map(x => x.TmcId).Column("TmcID");
   Map(x => x.MinTpi).Column("MinTPI").Not.Nullable();
   Map(x => x.Comment).Column("Comment");
   Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
   Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
   Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
   Map(x => x.CoolantType).Column("CoolantType");
  }
 }
}
