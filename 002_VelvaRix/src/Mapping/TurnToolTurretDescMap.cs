/*
 * Maps the TurnToolTurretDesc entity to its table for NHibernate with lazy proxies and identity
 * keys. Only TotalStns and Units must be non-null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class TurnToolTurretDescMap:ClassMap<TurnToolTurretDesc>
 {
  public TurnToolTurretDescMap()
  {
   Table("TurnToolTurretDesc");
   LazyLoad();

   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   Map(x => x.Name).Column("Name");
   Map(x => x.TotalStns).Column("TotalStns").Not.Nullable();
   Map(x => x.Units).Column("Units").Not.Nullable();
   Map(x => x.ToolAssembly).Column("ToolAssembly");
  }
 }
}
