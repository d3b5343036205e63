/*
 * Holds one mill tool assembly, built either empty or from an XML assembly plus a database handle
 * that go to the mill-type base constructor. The XML constructor reads the combination id,
 * protrusion, summary and comment in that order, then derives ToolType from the inherited
 * ToolXMLType. Several setters copy their value into base-class fields, so assigning Id, CombId,
 * ToolId, ToolType or HolderId keeps those base identifiers in step without separate calls.
 */
using System;
using VelvaRix.ToolTypes;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    #region Tool Assembly
    public class ToolAssembly : AsseTypeMillTurn
    {
        #region Variables
        private int _id;
        private string _combId;
        private int _toolId;
        private int _toolType;
        private int _holderId;
        #endregion

        #region Constructor
        public ToolAssembly() { }

        /// <summary>
        /// contructor of this class from xml file
        /// </summary>
        public ToolAssembly(AssemblyFromXML asm, DataBase.DB db)
            : base(Enums.TypeMillTurn.Mill, asm, db)
        {
            // The base constructor has already run, and exceptions it throws are not caught here.
            // A failure part way leaves earlier fields set: a bad LColl keeps CombId but leaves
            // ToolSummary, Comment and ToolType unset. ToolSummary and Comment both take the same
            // "Descript" value.
            try
            {
                //combination id
                CombId = asm.GetToolAssemblyValue("ID", true, false);
                //distance from tool offset to tip
                Protrusion = Convert.ToSingle(Convert.ToDouble(asm.GetToolAssemblyValue("LColl", true, false)));
                //summary
                ToolSummary = asm.GetToolAssemblyValue("Descript", true, false);
                //comment
                Comment = asm.GetToolAssemblyValue("Descript", true, false);
                //tool type
                ToolType = ToolTypes.ToolTypes.GetCWTypeID(ToolXMLType);
            }
            catch (Exception ex)
            {
                // Failure is recorded on AssemblyStatus rather than XMLStatus, and ErrorDesc
                // leaves out ex.Message; the whole exception goes to the logger instead.
                AssemblyStatus = Enums.AssemblyStatus.Error;
                ErrorDesc = "Tool Assembly XML error.";
                MessageAndLog.Logger("Tool Assembly XML error: ", ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Self-typed reference that nothing here fills.
        /// </summary>
        public virtual ToolAssembly ToolAsmFromDB { get; set; }
        public virtual int Id
        {
            get { return _id; }
            set { _id = value; AssemblyCWID = _id; }
        }
        public virtual string CombId
        {
            get { return _combId; }
            set { _combId = value; AssemblyWTID = _combId; }
        }
        public virtual int ToolId
        {
            get { return _toolId; }
            set { _toolId = value; ToolCWID = _toolId; }
        }
        public virtual int On { get; set; }
        /// <summary>
        /// Setting ToolType also resolves and stores ToolCWType, so the constructor's single
        /// ToolType assignment fills both.
        /// </summary>
        public virtual int ToolType
        {
            get { return _toolType; }
            set { _toolType = value; ToolCWType = ToolTypes.ToolTypes.GetToolTypeFromCWID(_toolType); }
        }
        public virtual float ToolDia { get; set; }
        public virtual string ToolMat { get; set; }
        public virtual string ToolTabRecSrc { get; set; }
        public virtual string ToolSummary { get; set; }
        public virtual int HolderId
        {
            get { return _holderId; }
            set { _holderId = value; HolderCWId = _holderId; }
        }
        public virtual string HolderSummary { get; set; }
        public virtual string HolderDesig { get; set; }
        public virtual float Protrusion { get; set; }
        public virtual string Comment { get; set; }
        public virtual float? EndRadius { get; set; }
        public virtual string Description { get; set; }
        public virtual bool IsSelected { get; set; }
        #endregion
    }
    #endregion
}
