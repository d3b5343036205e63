/*
 * Maps the MillUdTool model onto the MillUDTool table, holding tool geometry together with cutting
 * data such as spindle speed, feedrates and offsets. Several property names differ from their
 * columns, so the Column calls are the only link between the two. Almost every numeric field is
 * required; HandOfCut, Designation, ToolName, SurfaceFeed and FeedPerRev are among those left
 * nullable.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class MillUdToolMap : ClassMap<MillUdTool>
    {
        public MillUdToolMap()
        {
            // The table name differs in case from the class name, and this string is what goes
            // into the SQL.
            Table("MillUDTool");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Increment().Column("ID");
            Map(x => x.On).Column("On").Not.Nullable();
            Map(x => x.ToolId).Column("ToolID").Not.Nullable();
            Map(x => x.Designation).Column("Designation");
            Map(x => x.CutDia).Column("CutDia").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            Map(x => x.TipLength).Column("TipLength").Not.Nullable();
            Map(x => x.CutLen).Column("CutLen").Not.Nullable();
            Map(x => x.OverallLen).Column("OverallLen").Not.Nullable();
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.TipOffset).Column("TipOffset").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut");
            // This model spells the flute count NumOfFlutes, while Dovetail, Drills and Keyway use
            // NoOfFlutes, so shared code cannot assume one property name.
            Map(x => x.NumOfFlutes).Column("NumOfFlutes").Not.Nullable();
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.ToolName).Column("ToolName");
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.CoolantType).Column("CoolantType");
            // These columns use underscores, so SpindleSpeed maps to Spindle_Speed and ZFeedrate
            // to Z_Feedrate; renaming a column means editing only the string here.
            Map(x => x.SpindleSpeed).Column("Spindle_Speed").Not.Nullable();
            Map(x => x.ZFeedrate).Column("Z_Feedrate").Not.Nullable();
            Map(x => x.DiameterOffset).Column("Diameter_Offset").Not.Nullable();
            Map(x => x.LengthOffset).Column("Length_Offset").Not.Nullable();
            Map(x => x.XyFeedrate).Column("XY_Feedrate").Not.Nullable();
            Map(x => x.LeadinFeedrate).Column("Leadin_Feedrate").Not.Nullable();
            Map(x => x.LeadoutFeedrate).Column("Leadout_Feedrate").Not.Nullable();
            // SurfaceFeed and FeedPerRev may be null, while the IsSurfaceFeedConstant flag next to
            // them must always be set.
            Map(x => x.SurfaceFeed).Column("SurfaceFeed");
            Map(x => x.FeedPerRev).Column("FeedPerRev");
            Map(x => x.IsSurfaceFeedConstant).Column("IsSurfaceFeedConstant").Not.Nullable();
        }
    }
}
