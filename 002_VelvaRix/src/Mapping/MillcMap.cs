/*
 * Maps the Millc model onto the MILLC table with lazy loading and NHibernate-assigned IDs. Tool
 * type, subtype and all dimensions are required, while InsMillBdyId, HandOfCut, TmcId, Comment and
 * CoolantType may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class MillcMap : ClassMap<Millc>
    {
        public MillcMap()
        {
            Table("MILLC");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.InsMillBdyId).Column("InsMillBdyID");
            // The brackets quote a column name containing spaces, so the SQL treats "Mill Tool
            // Type" as one identifier.
            Map(x => x.MillToolType).Column("[Mill Tool Type]").Not.Nullable();
            Map(x => x.SubType).Column("SubType").Not.Nullable();
            Map(x => x.Radius).Column("Radius").Not.Nullable();
            Map(x => x.CuttingDia).Column("CuttingDia").Not.Nullable();
            Map(x => x.EffAxlCutLen).Column("EffAxlCutLen").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            // HandOfCut is nullable in this table, unlike in Drills, Keyway or Lollipop, so
            // readers must handle a missing value.
            Map(x => x.HandOfCut).Column("HandOfCut");
            Map(x => x.NoOfFlutes).Column("NoOfFlutes").Not.Nullable();
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
        }
    }
}
