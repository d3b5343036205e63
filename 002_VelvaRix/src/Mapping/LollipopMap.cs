/*
 * Maps the Lollipop model onto the Lollipop table, one property per column. All dimensions,
 * HandOfCut, NoOfFlutes and TmcId are required, while ToolId, Comment and CoolantType may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class LollipopMap : ClassMap<Lollipop>
    {
        public LollipopMap()
        {
            Table("Lollipop");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.ToolId).Column("ToolID");
            Map(x => x.ToolDia).Column("ToolDia").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.EffectiveCutLen).Column("EffectiveCutLen").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            Map(x => x.NoOfFlutes).Column("NoOfFlutes").Not.Nullable();
            // TmcId is required here, as in FaceMillTool, so saving a Lollipop without it fails.
            Map(x => x.TmcId).Column("TmcID").Not.Nullable();
            Map(x => x.Comment).Column("Comment");
            Map(x => x.CoolantType).Column("CoolantType");
        }
    }
}
