/*
 * Maps the Dovetail model onto the Dovetail table, one property per column; the constructor holds
 * the whole mapping, and only ToolId, NoOfFlutes and Protrusion are required.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class DovetailMap : ClassMap<Dovetail>
    {
        public DovetailMap()
        {
            Table("Dovetail");
            // Lazy loading lets NHibernate hand out proxies for this entity, so the model's
            // members must be virtual for the proxy to override them.
            LazyLoad();
            // The increment generator reads the table's highest ID and counts up from it in
            // memory, so a new row's ID is known before its insert runs.
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.ToolId).Column("ToolID").Not.Nullable();
            Map(x => x.EffectiveDia).Column("EffectiveDia");
            Map(x => x.ShankDia).Column("ShankDia");
            Map(x => x.Radius).Column("Radius");
            Map(x => x.Angle).Column("Angle");
            Map(x => x.OverallLen).Column("OverallLen");
            Map(x => x.HandOfCut).Column("HandOfCut");
            Map(x => x.NoOfFlutes).Column("NoOfFlutes").Not.Nullable();
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
        }
    }
}
