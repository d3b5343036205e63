/*
 * Data holder for one crib station entry that ties a tool, a holder and an assembly to an
 * MtToolCribDesc, with station, offset, protrusion and gage values. Every member is a virtual
 * auto-property, which NHibernate needs to build lazy-loading proxies. Nothing is set here, so
 * callers or the mapper fill every value. Nullable types mark values that may be absent, while
 * ToolType, ToolId, HolderId, AsmId, StnNo and StationType default to 0.
 */
namespace VelvaRix.Model
{
    /// <summary>
    /// Prepares the tool assembly with holder information to be saved in the CWDB.
    /// </summary>
    public class MtToolCrib
    {
        public virtual int Id { get; set; }
        public virtual MtToolCribDesc MtToolCribDesc { get; set; }
        public virtual int ToolType { get; set; }
        public virtual int ToolId { get; set; }
        public virtual string TabRecSource { get; set; }
        public virtual int StnNo { get; set; }
        public virtual string KeyParams { get; set; }
        public virtual int HolderId { get; set; }
        public virtual string CombId { get; set; }
        public virtual int AsmId { get; set; }
        public virtual int StationType { get; set; }
        public virtual int? DiameterOffset { get; set; }
        public virtual int? LengthOffset { get; set; }
        public virtual int? HolderOrientation { get; set; }
        public virtual float? ZProtrusion { get; set; }
        public virtual float? XProtrusion { get; set; }
        public virtual float? SubStationNumber { get; set; }
        public virtual string StationId { get; set; }
        public virtual float? GageOffsetX { get; set; }
        public virtual float? GageOffsetY { get; set; }
        public virtual float? GageOffsetZ { get; set; }
        public virtual float? ZOffset { get; set; }
        public virtual float? XOffset { get; set; }
        public virtual bool? UseAutomaticTipOffset { get; set; }
        public virtual string Description { get; set; }
    }
}
