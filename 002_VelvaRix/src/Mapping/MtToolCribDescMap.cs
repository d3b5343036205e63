/*
 * Maps MtToolCribDesc onto the MTToolCribDesc table, with the same columns as MchToolCribDesc but
 * a database-generated ID.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class MtToolCribDescMap : ClassMap<MtToolCribDesc>
    {
        public MtToolCribDescMap()
        {
            Table("MTToolCribDesc");
            LazyLoad();
            // Identity lets the database assign the ID on insert, so NHibernate runs the INSERT as
            // soon as the entity is saved in order to read the key back.
            Id(x=>x.Id)
                .GeneratedBy.Identity()
                .Column("ID");
            Map(x => x.Name).Column("Name");
            Map(x => x.TotalStns).Column("TotalStns").Not.Nullable();
            Map(x => x.Units).Column("Units").Not.Nullable();
            Map(x => x.ToolAssembly).Column("ToolAssembly");
        }
    }
}
