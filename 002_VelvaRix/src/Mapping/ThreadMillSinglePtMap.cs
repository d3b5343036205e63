/*
 * Maps ThreadMillSinglePt to the ThreadMillSinglePt table with FluentNHibernate, one column per
 * property. Columns marked Not.Nullable need values before an insert, while NumberOfFlutes, TmcId,
 * Comment, CoolantType and ToolId may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class ThreadMillSinglePtMap : ClassMap<ThreadMillSinglePt>
    {
        public ThreadMillSinglePtMap()
        {
            Table("ThreadMillSinglePt");
            LazyLoad();
            // Increment has NHibernate take the next ID from the table's current maximum and count
            // up in memory.
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.Dia).Column("Dia").Not.Nullable();
            Map(x => x.MinHoleDia).Column("MinHoleDia").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            Map(x => x.IneffLen).Column("IneffLen").Not.Nullable();
            Map(x => x.EffectiveLength).Column("EffectiveLength").Not.Nullable();
            Map(x => x.ThreadPitchAngle).Column("ThreadPitchAngle").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            Map(x => x.NumberOfFlutes).Column("NumberOfFlutes");
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
            Map(x => x.ToolId).Column("ToolID");
        }
    }
}
