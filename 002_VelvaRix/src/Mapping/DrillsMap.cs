/*
 * Maps the Drills model onto the DRILLS table, one property per column, with lazy loading and
 * NHibernate-assigned IDs. Most tool measures are required, while the ID columns other than the
 * key, FractOrNo, TmcId, Comment and CoolantType may be empty.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class DrillsMap : ClassMap<Drills>
    {
        public DrillsMap()
        {
            Table("DRILLS");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.NonInsDrillId).Column("NonInsDrillID");
            Map(x => x.FractOrNo).Column("FractOrNo");
            // Not.Nullable makes NHibernate reject a null here before writing, and a schema
            // generated from this map declares the column NOT NULL.
            Map(x => x.CutDia).Column("CutDia").Not.Nullable();
            Map(x => x.EffAxlCutLen).Column("EffAxlCutLen").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            Map(x => x.NoOfFlutes).Column("NoOfFlutes").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            // The brackets quote column names that contain a space, such as "Tip Angle" and
            // "Ineffective Length", so the generated SQL reads each as one identifier; keep them
            // if the name is changed.
            Map(x => x.TipAngle).Column("[Tip Angle]").Not.Nullable();
            Map(x => x.IneffectiveLength).Column("[Ineffective Length]").Not.Nullable();
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.ToolTipType).Column("ToolTipType").Not.Nullable();
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
        }
    }
}
