/*
 * Maps the Reamers model onto the REAMERS table, one property per column. Both cutting diameters,
 * the lengths, core diameter and flute count are required, while NonInsRemId, TmcId, Comment and
 * CoolantType may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class ReamersMap : ClassMap<Reamers>
    {
        public ReamersMap()
        {
            Table("REAMERS");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.NonInsRemId).Column("NonInsRemID");
            // MinCutDia and MaxCutDia are both required, and this map sets no rule tying one to
            // the other, so any ordering between them is left to the code that fills them.
            Map(x => x.MinCutDia).Column("MinCutDia").Not.Nullable();
            Map(x => x.MaxCutDia).Column("MaxCutDia").Not.Nullable();
            Map(x => x.EffAxlLen).Column("EffAxlLen").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            Map(x => x.NoOfFlutes).Column("NoOfFlutes").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            // The brackets quote a column name containing a space, matching the same column name
            // in the DRILLS mapping.
            Map(x => x.IneffectiveLength).Column("[Ineffective Length]").Not.Nullable();
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.CoreDia).Column("CoreDia").Not.Nullable();
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
        }
    }
}
