/*
 * Maps NTaps onto the nTaps table, which holds tap thread sizes, drill diameter, lengths,
 * diameters, a KD2 range and stock group. Many of its column names contain spaces or symbols, so
 * they are given quoted with square brackets. The ID is generated by NHibernate with Increment.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class NTapsMap : ClassMap<NTaps>
    {
        public NTapsMap()
        {
            Table("nTaps");
            LazyLoad();
            Id(x => x.Id)
                .GeneratedBy.Increment()
                .Column("ID");
            // The brackets are written into the SQL unchanged, so a name with spaces reads as one
            // identifier only in dialects that accept bracket quoting.
            Map(x => x.ThreadType).Column("[Thread Type]");
            // The "&" in this column name needs the same bracket quoting.
            Map(x => x.DiameterPitch).Column("[Diameter & Pitch]");
            Map(x => x.ThreadDiameter).Column("[Thread Diameter]").Not.Nullable();
            Map(x => x.ThreadPitch).Column("[Thread Pitch]").Not.Nullable();
            Map(x => x.DrillDiameterCuttingTapTool).Column("[Drill Diameter - Cutting Tap Tool]").Not.Nullable();
            Map(x => x.IneffectiveLength).Column("[Ineffective Length]").Not.Nullable();
            Map(x => x.TapLength).Column("[Tap Length]").Not.Nullable();
            Map(x => x.HandOfCut).Column("HandOfCut").Not.Nullable();
            Map(x => x.TmcId).Column("TmcID");
            Map(x => x.Comment).Column("Comment");
            Map(x => x.Protrusion).Column("Protrusion").Not.Nullable();
            Map(x => x.ShankDia).Column("ShankDia").Not.Nullable();
            // KD2RangeLower and KD2RangeUpper are mapped as two separate required values.
            Map(x => x.Kd2RangeLower).Column("KD2RangeLower").Not.Nullable();
            Map(x => x.Kd2RangeUpper).Column("KD2RangeUpper").Not.Nullable();
            Map(x => x.StockGroupId).Column("StockGroupId").Not.Nullable();
            Map(x => x.ShoulderLen).Column("ShoulderLen").Not.Nullable();
            Map(x => x.EffectiveCutLength).Column("[Effective Cut Length]");
            Map(x => x.CoolantType).Column("CoolantType");
            Map(x => x.ShankLength).Column("ShankLength");
            Map(x => x.ShoulderDia).Column("ShoulderDia");
            Map(x => x.ToolId).Column("ToolID");
        }
    }
}
