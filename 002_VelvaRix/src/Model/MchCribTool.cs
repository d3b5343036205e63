/*
 * Builds a machine crib row that links one tool assembly to a crib station for saving through
 * NHibernate. The parameterless constructor serves the mapper. The other constructor copies IDs
 * from the ToolAssembly and the crib, fixes the offset numbers, and reads the description, station
 * and tool shifts from the assembly XML.
 */
using System;
using System.ComponentModel.DataAnnotations;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    /// <summary>
    /// Prepares the tool assembly with holder information to save it to the CWDB.
    /// </summary>
    public class MchCribTool : CWCribContent
    {
        /// <summary>
        /// Empty constructor for mapper use.
        /// </summary>
        public MchCribTool()
        {

        }
        public MchCribTool(ToolAssembly asm, CWCrib crib, int statNr)
        {
            ToolType = asm.ToolType;
            ToolId = asm.ToolId;
            HolderId = asm.HolderId;
            CribID = crib.CwID;
            AsmId = asm.Id;
            CombId = asm.CombId;
            // Every row built by this constructor gets DiameterOffset 1, LengthOffset 2 and
            // SubStationNumber 0.
            DiameterOffset = 1;
            LengthOffset = 2;
            SubStationNumber = 0;
            StnNo = statNr;
            // The cast throws InvalidCastException unless the crib passed in is really a
            // MchToolCribDesc.
            this.MchToolCribDesc = (MchToolCribDesc)crib;
            AssemblyFromXML tool = asm.AssemblyXML;
            KeyParams = tool.GetToolAssemblyValue("Descript");
            StationId = tool.GetToolAssemblyValue("TNumber");
            // There is no catch here, so an unparsable shift value throws out of the constructor
            // and leaves the remaining gage offsets unset.
            GageOffsetX = Convert.ToSingle(tool.GetToolAssemblyValue("ToolShiftX"));
            GageOffsetY = Convert.ToSingle(tool.GetToolAssemblyValue("ToolShiftY"));
            GageOffsetZ = Convert.ToSingle(tool.GetToolAssemblyValue("ToolShiftZ"));
        }

        public virtual int CribID { get; set; }
        public virtual int Id { get; set; }
        public virtual MchToolCribDesc MchToolCribDesc { get; set; }
        public virtual int ToolType { get; set; }
        public virtual int ToolId { get; set; }
        public virtual string TabRecSource { get; set; }
        public virtual int StnNo { get; set; }
        public virtual string KeyParams { get; set; }
        public virtual int HolderId { get; set; }
        public virtual string CombId { get; set; }
        public virtual int DiameterOffset { get; set; }
        public virtual int LengthOffset { get; set; }
        public virtual float? SubStationNumber { get; set; }
        public virtual string StationId { get; set; }
        public virtual float? GageOffsetX { get; set; }
        public virtual float? GageOffsetY { get; set; }
        public virtual float? GageOffsetZ { get; set; }
        public virtual string Description { get; set; }
    }
}
