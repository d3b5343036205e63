/*
 * Maps TurnTool entities to the TurnTool table with Fluent NHibernate, taking every column name
 * from Conf.info.tokenSQL when the map is constructed, so that configuration must be loaded before
 * mappings are built.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
  public class TurnToolMap : ClassMap<TurnTool>
  {
      public TurnToolMap()
      {
          Table("TurnTool");

          // Lazy loading lets NHibernate hand out TurnTool proxies that load only when a property
          // is first touched.
          LazyLoad();

          // Increment generation has NHibernate assign each new id as the highest stored id plus
          // one.
          Id(x => x.Id)
           .Column(Conf.info.tokenSQL.ColumnId)
           .GeneratedBy.Increment();

          Map(x => x.InsertType)
           .Column(Conf.info.tokenSQL.TT_InsertType).Not.Nullable();

          Map(x => x.InsertId)
           .Column(Conf.info.tokenSQL.TT_InsertId).Not.Nullable();

          Map(x => x.HolderType)
           .Column(Conf.info.tokenSQL.TT_HolderType).Not.Nullable();

          Map(x => x.HolderId)
           .Column(Conf.info.tokenSQL.TT_HolderId).Not.Nullable();

          Map(x => x.HandOfTool)
           .Column(Conf.info.tokenSQL.TT_HandOfTool).Not.Nullable();

          // Comment, Protrusion and Description are the only columns left nullable; all others reject null on
          // insert.
          Map(x => x.Comment)
           .Column(Conf.info.tokenSQL.TT_Comment);

          Map(x => x.Units)
           .Column(Conf.info.tokenSQL.TT_Units).Not.Nullable();

          Map(x => x.Protrusion)
           .Column(Conf.info.tokenSQL.TT_Protrusion);

          Map(x => x.Description)
           .Column(Conf.info.tokenSQL.TT_Description);
      }
  }
}
