/*
 * Maps the Taper model onto the Taper table with lazy loading and NHibernate-assigned IDs.
 * Diameter, end radius, angle, lengths, hand of cut and CutEndType are required, while ToolId,
 * NumberOfFlutes, TmcId, Comment and CoolantType may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class TaperMap : ClassMap<Taper>
    {
        public TaperMap()
        {
            Table("Taper");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.ToolId).Column("ToolID");
            Map(x => x.ToolDiameter).Column("ToolDiameter").Not.Nullable();
            Map(x => x.EndRadius).Column("EndRadius").Not.Nullable();
            Map(x => x.TaperAngle).Column("TaperAngle").Not.Nullable();
            Map(x => x.TaperLength).Column("TaperLength").Not.Nullable();
            // This model uses the full names OverallLength and ToolDiameter where other tool maps
            // use OverallLen, so shared code cannot rely on one property name.
            Map(x => x.OverallLength).Column("OverallLength").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            // The flute count is nullable here, while Dovetail, Drills and Keyway require it.
            Map(x => x.NumberOfFlutes).Column("NumberOfFlutes");
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.CutEndType).Column("CutEndType").Not.Nullable();
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
        }
    }
}
