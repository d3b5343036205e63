/*
 * Maps MchToolCribDesc onto the MchToolCribDesc table, with an NHibernate-generated ID, a nullable
 * name and tool assembly, and required station count and units.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class MchToolCribDescMap : ClassMap<MchToolCribDesc>
    {
        public MchToolCribDescMap()
        {
            Table("MchToolCribDesc");
            // Uses the Increment generator, unlike MtToolCribDesc, whose ID comes from the
            // database.
            Id(x=>x.Id)
                .GeneratedBy.Increment()
                .Column("ID");
            Map(x => x.Name).Column("Name");
            Map(x => x.TotalStns).Column("TotalStns").Not.Nullable();
            Map(x => x.Units).Column("Units").Not.Nullable();
            Map(x => x.ToolAssembly).Column("ToolAssembly");
        }
    }
}
