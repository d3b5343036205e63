/*
 * Maps ToolAssembly onto the ToolAssembly table, with an NHibernate-generated ID. It stores the
 * tool, holder and protrusion data for one combination, plus optional summaries and comment.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class ToolAssemblyMap : ClassMap<ToolAssembly>
    {
        public ToolAssemblyMap()
        {
            Table("ToolAssembly");
            Id(x => x.Id)
                .GeneratedBy.Increment()
                .Column("ID");
            // CombId, ToolId and HolderId are mapped as plain values rather than references, so
            // NHibernate loads no related entity for them.
            Map(x => x.CombId).Column("CombID").Not.Nullable();
            Map(x => x.ToolType).Column("ToolType").Not.Nullable();
            Map(x => x.ToolId).Column("ToolID").Not.Nullable();
            Map(x => x.ToolDia).Column("ToolDia").Not.Nullable();
            Map(x => x.ToolMat).Column("ToolMat");
            Map(x => x.ToolTabRecSrc).Column("ToolTabRecSrc");
            Map(x => x.ToolSummary).Column("ToolSummary");
            Map(x => x.HolderId).Column("HolderID").Not.Nullable();
            Map(x => x.HolderSummary).Column("HolderSummary");
            Map(x => x.HolderDesig).Column("HolderDesig");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.Comment).Column("Comment");
            Map(x => x.EndRadius).Column("EndRadius");
        }
    }
}
