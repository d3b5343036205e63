/*
 * Maps the ThreadMillMultiPt model onto the ThreadMillMultiPt table, one property per column.
 * Thread geometry, lengths, hand of cut, protrusion and shank sizes are required, while
 * NumberOfFlutes, TmcId, Comment, CoolantType and ToolId may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class ThreadMillMultiPtMap : ClassMap<ThreadMillMultiPt>
    {
        public ThreadMillMultiPtMap()
        {
            Table("ThreadMillMultiPt");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.Dia).Column("Dia").Not.Nullable();
            Map(x => x.MinHoleDia).Column("MinHoleDia").Not.Nullable();
            Map(x => x.Pitch).Column("Pitch").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            Map(x => x.IneffLen).Column("IneffLen").Not.Nullable();
            Map(x => x.EffectiveLength).Column("EffectiveLength").Not.Nullable();
            Map(x => x.ThreadPitchAngle).Column("ThreadPitchAngle").Not.Nullable();
            // The brackets quote a column name containing a space, so "Thread Angle" stays one
            // identifier beside the unbracketed ThreadPitchAngle column.
            Map(x => x.ThreadAngle).Column("[Thread Angle]").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            // NumberOfFlutes is optional here, as in Taper, so a thread mill row can be saved
            // without a flute count.
            Map(x => x.NumberOfFlutes).Column("NumberOfFlutes");
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
            // ToolId is mapped last and without Not.Nullable, so a thread mill can be stored
            // without a tool ID.
            Map(x => x.ToolId).Column("ToolID");
        }
    }
}
