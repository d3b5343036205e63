/*
 * Maps the FaceMillTool model onto the FaceMillTool table. Every dimension, the insert count and
 * TmcId are required, while ToolId, Comment, CoolantType and ShankLength may be null.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class FaceMillToolMap : ClassMap<FaceMillTool>
    {
        public FaceMillToolMap()
        {
            Table("FaceMillTool");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            // ToolId is optional here, unlike Dovetail where it is required, so a face mill row
            // can exist without one.
            Map(x => x.ToolId).Column("ToolID");
            Map(x => x.ToolDia).Column("ToolDia").Not.Nullable();
            Map(x => x.BodyDia).Column("BodyDia").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.EffectiveCutLen).Column("EffectiveCutLen").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            Map(x => x.BodyLen).Column("BodyLen").Not.Nullable();
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            Map(x => x.NoOfInserts).Column("NoOfInserts").Not.Nullable();
            // TmcId is required in this table, although several other tool maps leave it nullable;
            // code that builds a FaceMillTool must set it before saving.
            Map(x => x.TmcId).Column("TmcID").Not.Nullable();
            Map(x => x.Comment).Column("Comment");
            Map(x => x.CoolantType).Column("CoolantType");
            Map(x => x.ShankLength).Column("ShankLength");
        }
    }
}
