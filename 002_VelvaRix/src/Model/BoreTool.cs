using System;
using System.ComponentModel;
using NHibernate.Linq;
using System.ComponentModel.DataAnnotations;
using VelvaRix.ToolTypes;
using static VelvaRix.Model.Enums;
using System.Linq;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    #region Bores

    // Assembly without holder  
    public class Bores : CWTool
    {

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public Bores() { }

        /// <summary>
        /// contructor of this class from xml file
        /// </summary>
        public Bores(AssemblyFromXML asm)
        {
            // Each numeric field goes through Convert.ToSingle; a missing or non-numeric value
            // throws and leaves later fields, including Description and Vendor, unset.
            try
            {
                //If this is a non-insert bore tool
                //tool id
                NonInsBorToolId = asm.GetPartNGValue("UNr", true, false);
                //min bore
                MinBorDia = Convert.ToSingle(asm.GetPartNGValue("DMC", true, false));
                //Maximum radial depth of cut
                MaxRadDepCut = 0.3f;
                //Radial adjustment range
                RadAdjRange = Convert.ToSingle(asm.GetPartNGValue("DMMax", true, false));
                //Flute Length
                MaxAxlCutLen = Convert.ToSingle(asm.GetPartNGValue("CLength", true, false));
                //Overall length
                OverallLen = Convert.ToSingle(asm.GetPartNGValue("Length", true, false));
                //Ineffective length
                IneffectiveLength = 0;
                //min TPI
                MinTpi = 0;
                //Protrusion
                Protrusion = Convert.ToSingle(asm.GetPartNGValue("ZInfluence", true, false));
                //Shank diameter
                ShankDia = Convert.ToSingle(asm.GetPartNGValue("DMConflict", true, false));
                //Shoulder length
                ShoulderLen = Convert.ToSingle(asm.GetPartNGValue("ZConflict", true, false));
                //coolant type
                CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false, false));
                //hand of cut
                HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true, false));
                //material
                TmcId = GetMaterial(asm.GetPartCutValue("Sort", true, false));
                //# of teeth
                NoOfFlutes = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true, false));
                //comment
                Comment = asm.GetToolAssemblyValue("Descript", true, false);
                //desc
                Description = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                //vendor
                Vendor = "None";
            }
            catch (Exception ex) { XMLStatus = Enums.XMLStatus.Error; ErrorDesc = "Bore data error: " + ex.Message; MessageAndLog.Logger("Bore XML error: " + ex.Message, null); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Record id
        /// </summary>
        public virtual Int32 Id { get; set; }

        /// <summary>
        /// Bore on/off
        /// </summary>
        public virtual int On { get; set; }

        /// <summary>
        /// Non-Insert-Type Cutting Tool Assembly
        /// </summary>
        [Description("Tool ID")]
        public virtual string NonInsBorToolId { get; set; }
        /// <summary>
        /// Bore Min. Diameter
        /// </summary>
        [Description("Min. Bore Dia. (D1)")]
        public virtual float MinBorDia { get; set; }
        /// <summary>
        /// Maximum Radial Depth of Cut
        /// </summary>
        [Description("Max. Rad. Cut Depth")]
        public virtual float MaxRadDepCut { get; set; }
        /// <summary>
        /// Radial Adjustment Range
        /// </summary>
        [Description("Rad. Adjust Range")]
        public virtual float RadAdjRange { get; set; }
        /// <summary>
        /// Maximum Axial Cutting Length
        /// </summary>
        [Description("Flute Length (L2)")]
        public virtual float MaxAxlCutLen { get; set; }
        /// <summary>
        /// Overall Length
        /// </summary>
        [Description("Overall Length (L1)")]
        public virtual float OverallLen { get; set; }
        /// <summary>
        /// Length of the cutting tool that cannot be used for cutting
        /// </summary>
        [Description("Innefective Length (L5)")]
        public virtual float IneffectiveLength { get; set; }
        /// <summary>
        /// Tool material
        /// </summary>
        [Description("Tool Material")]
        public virtual string TmcId { get; set; }
        /// <summary>
        /// Min Threads Per Inch
        /// </summary>
        [Description("Min TPI")]
        public virtual int MinTpi { get; set; }
        /// <summary>
        /// Distance from tool offset to tip
        /// </summary>
        [Description("Protrusion (L3)")]
        public virtual float Protrusion { get; set; }
        /// <summary>
        /// Cutter Shank Diameter
        /// </summary>
        [Description("Shank Dia. (D2)")]
        public virtual float ShankDia { get; set; }
        /// <summary>
        /// Non-Insert-Type Cutting Tool Shoulder Length
        /// </summary>
        [Description("Shoulder Len (L4)")]
        public virtual float ShoulderLen { get; set; }
        /// <summary>
        /// Cutting fluid type
        /// </summary>
        public virtual Int32? CoolantType { get; set; }
        #region Cutting Data

        /// <summary>
        /// The rotational speed of the work or the cutting tool in the spindle 
        /// </summary>
        public virtual float SpindleSpeed { get; set; }

        /// <summary>
        ///  The rate at which the cutter is fed along the Z axis during a cutting operation
        /// </summary>
        public virtual double ZFeedrate { get; set; }
        /// <summary>
        /// Diameter offset number associated with this tool
        /// </summary>
        public virtual Int32 DiameterOffset { get; set; }

        /// <summary>
        /// Lenght offset number associated with this tool
        /// </summary>
        public virtual int LengthOffset { get; set; }

        /// <summary>
        /// Surface feed
        /// </summary>
        public virtual float? SurfaceFeed { get; set; }

        /// <summary>
        ///  Feed per revolution
        /// </summary>
        public virtual float? FeedPerRev { get; set; }

        /// <summary>
        /// Is the surface feed constant
        /// </summary>
        public virtual int IsSurfaceFeedConstant { get; set; }

        #endregion
        #region Optional WT cutting tool info fields

        /// <summary>
        /// cutting tool vendor
        /// </summary>
        public virtual string Vendor { get; set; }

        /// <summary>
        /// Cutting tool description
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// Cutting tool comment
        /// </summary>
        public virtual string Comment { get; set; }
        #endregion
        /// <summary>
        /// Set from asm.GetHandOfCut applied to the assembly "Sense" value.
        /// </summary>
        public virtual string HandOfCut { get; set; }

        /// <summary>
        /// Read from the assembly "Teeth" value; a non-integer value throws in the constructor.
        /// </summary>
        public virtual int NoOfFlutes { get; set; }
        #endregion
    }
    #endregion

    #region Center Drill
    /// <summary>
    /// Center drill built from the cutting part, non-geometry part and assembly sections of one XML
    /// record.
    /// </summary>
    public class CenterDrill : CWTool
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CenterDrill() { }
        /// <summary>
        /// contructor of this class from xml file
        /// </summary>
        public CenterDrill(AssemblyFromXML asm)
        {
            // Protrusion reads "ZInfluence" from the cutting part here, while Bores reads it from
            // the non-geometry part.
            try
            {
                //Cutting Tool Assembly ID
                ToolId = asm.GetPartCutValue("UNr", true, false);
                //SIZE DESIGNATION
                SizeDesignation = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                //body diameter
                BodyDiameter = Convert.ToSingle(asm.GetToolAssemblyValue("Da", true, false));
                //drill diameter
                DrillDiameter = Convert.ToSingle(asm.GetPartNGValue("DMC", true, false));
                //counter sink angle
                CounterSinkAngle = Convert.ToSingle(asm.GetPartNGValue("CFreeArc", true, false));
                //tip angle
                TipAngle = Convert.ToSingle(asm.GetPartNGValue("CArc", true, false));
                //drill length
                DrillLength = Convert.ToSingle(asm.GetPartNGValue("ZNose", true, false));
                //overall drill length
                OverallLength = Convert.ToSingle(asm.GetPartNGValue("Length", true, false));
                //protrusion
                Protrusion = Convert.ToSingle(asm.GetPartCutValue("ZInfluence", true, false));
                //# of teeth
                NumberOfTeeth = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true, false));
                //cutting fluid type
                CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false, false));
                //hand of cut
                HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true, false));
                //tool material
                TmcId = GetMaterial(asm.GetPartCutValue("Sort", true, false));
                //comment field
                Comment = asm.GetPartNGValue("Descript", true, false);
                //description
                Description = asm.GetToolAssemblyValue("Descript", true, false);
            }
            catch (Exception ex) { XMLStatus = Enums.XMLStatus.Error; ErrorDesc = "Center Drill XML data error: " + ex.Message; MessageAndLog.Logger("Center Drill XML data error: " + ex, null); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Record id; CoolantType below is a non-nullable int here, unlike Bores and
        /// CornerRounding.
        /// </summary>
        public virtual Int32 Id { get; set; }
        /// <summary>
        /// Tool on/off
        /// </summary>
        public virtual Int32 On { get; set; }

        /// <summary>
        /// Cutting Tool Assembly ID
        /// </summary>
        [Description("Tool ID")]
        public virtual string ToolId { get; set; }
        /// <summary>
        /// Tool size designation
        /// </summary>
        [Description("Size Designation")]
        public virtual string SizeDesignation { get; set; }
        /// <summary>
        /// Cutter body diameter
        /// </summary>
        [Description("Shank Dia (D2)")]
        public virtual float BodyDiameter { get; set; }
        /// <summary>
        /// Drill diameter
        /// </summary>
        [Description("Drill Diameter (D1)")]
        public virtual float DrillDiameter { get; set; }
        /// <summary>
        /// Counter sink angle
        /// </summary>
        [Description("C Sink Angle")]
        public virtual float CounterSinkAngle { get; set; }
        /// <summary>
        /// Tip angle
        /// </summary>
        [Description("Tip Angle")]
        public virtual float TipAngle { get; set; }
        /// <summary>
        /// Flute length
        /// </summary>
        [Description("Flute Length (L2)")]
        public virtual float DrillLength { get; set; }
        /// <summary>
        /// Overall length
        /// </summary>
        [Description("Innefective Length (L1)")]
        public virtual float OverallLength { get; set; }
        /// <summary>
        /// Hand of cut
        /// </summary>
        [Description("Hand Of Cut")]
        public virtual string HandOfCut { get; set; }
        /// <summary>
        /// Number of teeth
        /// </summary>
        [Description("No. Of Flutes")]
        public virtual Int32? NumberOfTeeth { get; set; }
        /// <summary>
        /// Cutting tool material
        /// </summary>
        [Description("Tool Material")]
        public virtual string TmcId { get; set; }
        /// <summary>
        /// Comment
        /// </summary>
        [Description("Comment")]
        public virtual string Comment { get; set; }
        /// <summary>
        /// Distance from tool offset to tip (L3)
        /// </summary>
        [Description("Protrusion (L3)")]
        public virtual float Protrusion { get; set; }
        #region Cutting Data Properties
        /// <summary>
        /// The cutting fluid associated with this tool(s)
        /// </summary>
        public virtual Int32 CoolantType { get; set; }

        /// <summary>
        /// The rotational speed of the work or the cutting tool in the spindle
        /// </summary>
        public virtual float SpindleSpeed { get; set; }

        /// <summary>
        /// The rate at which the cutter is fed along the Z axis during a cutting operation
        /// </summary>
        public virtual float ZFeedrate { get; set; }
        /// <summary>
        ///The diameter offset number assigned to this tool.
        /// </summary>
        public virtual Int32 DiameterOffset { get; set; }

        /// <summary>
        /// The lenght offset number associated with this tool.
        /// </summary>
        public virtual Int32 LengthOffset { get; set; }

        /// <summary>
        /// Surface feed
        /// </summary>
        public virtual float? SurfaceFeed { get; set; }

        /// <summary>
        /// Feed per revolution
        /// </summary>
        public virtual float? FeedPerRev { get; set; }

        /// <summary>
        /// Is the surface feed constant
        /// </summary>
        public virtual int IsSurfaceFeedConstant { get; set; }
        #endregion
        #region Optional WT cutting tool info fields
        /// <summary>
        /// cutting tool vendor
        /// </summary>
        public virtual string Vendor { get; set; }

        /// <summary>
        /// Description of the cutting tool
        /// </summary>
        public virtual string Description { get; set; }
        #endregion

        #endregion
    }
    #endregion

    #region Corner Rounding
    /// <summary>
    /// Corner rounding cutter; BodyLength is derived rather than read directly.
    /// </summary>
    public class CornerRounding : CWTool
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public CornerRounding() { }

        /// <summary>
        /// contructor of this class from xml file
        /// </summary>
        public CornerRounding(AssemblyFromXML asm)
        {
            // "CRadius" is taken as an absolute value because it may be stored signed; e.g. a part
            // "CLength" of 20 and "CRadius" of -3 gives EffectiveLength 3 and BodyLength 20 - 3 =
            // 17.
            try
            {
                //Corner Rounding Assembly ID
                ToolId = asm.GetPartNGValue("UNr", true, false);
                //Radius of tool tip
                Radius = Math.Abs(Convert.ToSingle(asm.GetToolAssemblyValue("CRadius", true, false)));
                //body diameter
                BodyDiameter = Convert.ToSingle(asm.GetToolAssemblyValue("Da", true, false));
                //effective diameter
                EffectiveDiameter = Convert.ToSingle(asm.GetToolAssemblyValue("DMC", true, false));
                //flute length
                EffectiveLength = Math.Abs(Convert.ToSingle(asm.GetPartNGValue("CRadius", true, false)));
                //Shank diameter
                ShankDiameter = Convert.ToSingle(asm.GetPartNGValue("MatchSize1", true, false));
                //Overall length
                OverallLength = Convert.ToSingle(asm.GetPartNGValue("Length", true, false));
                //Distance from tool offset to tip
                Protrusion = Convert.ToSingle(asm.GetToolAssemblyValue("LColl", true, false));
                //Body length
                BodyLength = Convert.ToSingle(asm.GetPartNGValue("CLength", true, false)) - Math.Abs(Convert.ToSingle(asm.GetPartNGValue("CRadius", true, false)));
                //cutting fluid type
                CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false, false));
                //hand of cut
                HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true, false));
                //material
                TmcId = GetMaterial(asm.GetPartCutValue("Sort", true, false));
                //number of teeth
                NumberOfTeeth = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true, false));
                //comment
                Comment = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                //desc
                Description = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                //vendor
                Vendor = "None";
            }
            catch (Exception ex) { XMLStatus = Enums.XMLStatus.Error; ErrorDesc = "Corner Rounding XML data error: " + ex.Message; MessageAndLog.Logger("Corner Rounding XML error: " + ex.Message, null); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Record id; Output and the lead-in and lead-out feedrates are not set by the XML
        /// constructor and stay at their defaults.
        /// </summary>
        public virtual Int32 Id { get; set; }

        /// <summary>
        /// Tool on/off
        /// </summary>
        public virtual Int32 On { get; set; }

        /// <summary>
        /// Corner Rounding Assembly ID
        /// </summary>
        [Description("Tool ID")]
        public virtual string ToolId { get; set; }
        /// <summary>
        /// Radius of tool tip
        /// </summary>
        [Description("Radius")]
        public virtual float Radius { get; set; }
        /// <summary>
        /// Effective diameter
        /// </summary>
        [Description("End dia (D1)")]
        public virtual float EffectiveDiameter { get; set; }
        /// <summary>
        /// Body diameter
        /// </summary>
        [Description("Body dia")]
        public virtual float BodyDiameter { get; set; }
        /// <summary>
        /// Shank diameter
        /// </summary>
        [Description("Shank dia")]
        public virtual float ShankDiameter { get; set; }
        /// <summary>
        /// Effective length
        /// </summary>
        [Description("Flute Length (L2)")]
        public virtual float EffectiveLength { get; set; }
        /// <summary>
        /// Overall length
        /// </summary>
        [Description("Overall Length (L1)")]
        public virtual float OverallLength { get; set; }
        /// <summary>
        /// BOdy Length
        /// </summary>
        [Description("Body Length (L5)")]
        public virtual float BodyLength { get; set; }
        /// <summary>
        /// Hand of cut
        /// </summary>
        public virtual string HandOfCut { get; set; }
        /// <summary>
        /// Number of teeth
        /// </summary>
        [Description("No. of flutes")]
        public virtual Int32? NumberOfTeeth { get; set; }
        /// <summary>
        /// Cutting tool material
        /// </summary>
        [Description("Tool material")]
        public virtual string TmcId { get; set; }
        /// <summary>
        /// Comment
        /// </summary>
        [Description("Comment")]
        public virtual string Comment { get; set; }
        /// <summary>
        /// Distance from tool offset to tip (L3)
        /// </summary>
        [Description("Protrusion (L3)")]
        public virtual float Protrusion { get; set; }
        /// <summary>
        /// Pass for rigid taping
        /// </summary>
        [Description("Output")]
        public virtual Int32 Output { get; set; }
        /// <summary>
        /// Cutting fluid type
        /// </summary>
        public virtual Int32? CoolantType { get; set; }

        #region Cutting Data

        /// <summary>
        /// The rotational speed of the work or the cutting tool in the spindle 
        /// </summary>
        public virtual float SpindleSpeed { get; set; }

        /// <summary>
        ///  The rate at which the cutter is fed along the Z axis during a cutting operation
        /// </summary>
        public virtual float ZFeedrate { get; set; }

        /// <summary>
        /// Diameter offset number associated with this tool
        /// </summary>
        public virtual Int32 DiameterOffset { get; set; }

        /// <summary>
        /// Lenght offset number associated with this tool
        /// </summary>
        public virtual Int32 LengthOffset { get; set; }

        /// <summary>
        ///  The rate at which the cutter is fed along the XY plane during a cutting operation
        /// </summary>
        public virtual float XyFeedrate { get; set; }

        /// <summary>
        ///  The rate at which the cutter is fed during lead in a cutting operation
        /// </summary>
        public virtual float LeadinFeedrate { get; set; }

        /// <summary>
        ///  The rate at which the cutter is fed during lead out a cutting operation
        /// </summary>
        public virtual float LeadoutFeedrate { get; set; }

        /// <summary>
        /// Surface feed
        /// </summary>
        public virtual float? SurfaceFeed { get; set; }

        /// <summary>
        ///  Feed per revolution
        /// </summary>
        public virtual float? FeedPerRev { get; set; }

        /// <summary>
        /// Is the surface feed constant
        /// </summary>
        public virtual int IsSurfaceFeedConstant { get; set; }

        #endregion
        #region Optional WT cutting tool info fields
        /// <summary>
        /// Vendor
        /// </summary>
        public virtual string Vendor { get; set; }

        /// <summary>
        /// Desc
        /// </summary>
        public virtual string Description { get; set; }
        #endregion

        #endregion
    }
    #endregion
}
