/*
 * Maps the Keyway model onto the Keyway table with lazy loading and NHibernate-assigned IDs. Only
 * HandOfCut, NoOfFlutes and Protrusion are required; every dimension column and ToolId accept
 * null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class KeywayMap : ClassMap<Keyway>
    {
        public KeywayMap()
        {
            Table("Keyway");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.ToolId).Column("ToolID");
            // Diameters, radii and lengths carry no Not.Nullable, so code reading a Keyway must
            // allow these values to be missing.
            Map(x => x.EffectiveDia).Column("EffectiveDia");
            Map(x => x.ShankDia).Column("ShankDia");
            Map(x => x.BottomRad).Column("BottomRad");
            Map(x => x.TopRad).Column("TopRad");
            Map(x => x.CutLen).Column("CutLen");
            Map(x => x.OverallLen).Column("OverallLen");
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            Map(x => x.NoOfFlutes).Column("NoOfFlutes").Not.Nullable();
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
        }
    }
}
