/*
 * Defines the turning-side model: a turn tool assembly read from XML, turret header and station
 * records, a default turn holder, and several insert shapes. TurnTool, TurnDefaultHolder and
 * TurnDiamondInsert each have an XML constructor that pulls a few values from an AssemblyFromXML
 * and, on any exception, flags an error status and logs it rather than throwing; TurnTool and
 * TurnDiamondInsert also set fixed values. Some setters copy ids into base-class fields
 * (AssemblyCWID, ToolCWID, HolderCWId, CwName), so assigning the property keeps both in step. The
 * other insert classes and the turret-station class are plain property bags with no logic.
 */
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
	#region Turn Tool
    /// <summary>
    /// Unlike ToolAssembly, passes TypeMillTurn.Turn to the shared base constructor together with
    /// the XML assembly and database handle.
    /// </summary>
    public class TurnTool : AsseTypeMillTurn
	{
		#region Variables
		/// <summary>
		/// Backing fields for the setters that mirror ids into the base class.
		/// </summary>
		private int _id;
		private int _insertId;
		private int _holderId;
		#endregion

		#region Constructor
		/// <summary>
		/// Parameterless constructor; it leaves every property declared here at its default.
		/// </summary>
		public TurnTool() { }

		/// <summary>
        /// contructor of this class from xml file
        /// </summary>
        public TurnTool(AssemblyFromXML asm, DataBase.DB db)
            : base(Enums.TypeMillTurn.Turn, asm, db)
        {
            // Steps run in order; a parse failure in Protrusion leaves InsertType and the fixed
            // defaults below unset, and marks the assembly as an error.
            try
            {
                //desc
                Description = asm.GetToolAssemblyValue("ID", true, false);
                //distance from tool offset to tip  
                Protrusion = Convert.ToSingle((Convert.ToDouble(asm.GetToolAssemblyValue("LColl", true, false))));
                //tool type (type of insert)
                InsertType = ToolTypes.ToolTypes.GetCWTypeID(ToolXMLType);
                //tool unit
                Units = 1;
                //tool holder type
                HolderType = 1;
                //hand of tool
                HandOfTool = "1";
            }
            catch (Exception ex)
            {
                // As in ToolAssembly, the caller leaves a failed turn tool out of the import.
                AssemblyStatus = Enums.AssemblyStatus.Error;
                // The error text is fixed and leaves out ex.Message; the exception object itself
                // is passed to the logger. Fields assigned before the failing step keep their
                // values, so Description can be set while Protrusion stays null.
                ErrorDesc = "Turn Tool Assembly XML error.";
                MessageAndLog.Logger("Turn Tool Assembly XML error: ", ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting Id also stores it as AssemblyCWID; the XML constructor does not set Id, so that
        /// base field is filled only when a caller assigns Id.
        /// </summary>
        public virtual int Id
        {
            get { return _id; }
            set { _id = value; AssemblyCWID = _id; }
        }
        /// <summary>
        /// Self-typed reference, not filled by any code here.
        /// </summary>
        public virtual TurnTool ToolTurnAsmFromDB { get; set; }
        /// <summary>
        /// A nullable bool here, whereas the mill ToolAssembly uses an int On.
        /// </summary>
        public virtual Boolean? On { get; set; }
        /// <summary>
        /// Set from GetCWTypeID(ToolXMLType) in the XML constructor; unlike ToolAssembly.ToolType
        /// this is a plain property, so no ToolCWType is derived from it.
        /// </summary>
        public virtual int InsertType { get; set; }
        /// <summary>
        /// InsertId also sets ToolCWID, as ToolId does on a mill assembly.
        /// </summary>
        public virtual int InsertId { get { return _insertId; } set { _insertId = value; ToolCWID = _insertId; } }
        public virtual string InsertSummary { get; set; }
        public virtual string InsertTabRecSrc { get; set; }
        /// <summary>
        /// The XML constructor fixes HolderType and Units at 1 and HandOfTool at the string "1",
        /// whatever the XML holds.
        /// </summary>
        public virtual int HolderType { get; set; }
        /// <summary>
        /// HolderId also sets HolderCWId.
        /// </summary>
        public virtual int HolderId { get { return _holderId; } set { _holderId = value; HolderCWId = _holderId; } }
        public virtual string HolderSummary { get; set; }
        public virtual string HolderTabRecSrc { get; set; }
        public virtual string HandOfTool { get; set; }
        public virtual string Comment { get; set; }
        public virtual int Units { get; set; }
        /// <summary>
        /// Nullable: stays null when the LColl value fails to parse, since the assignment never
        /// completes.
        /// </summary>
        public virtual float? Protrusion { get; set; }
        public virtual int? PrimaryDrivingPoint { get; set; }
        public virtual Boolean? PrimaryDrivingPointAutomatic { get; set; }
        public virtual int? CoolantType { get; set; }
        public virtual float? ToolWidth { get; set; }
        public virtual float? ZInsertOffset { get; set; }
        public virtual float? XInsertOffset { get; set; }
        public virtual float? BackClearanceAngle { get; set; }
        public virtual float? FrontClearanceAngle { get; set; }
        /// <summary>
        /// Filled from the assembly's "ID" value, not from a descriptive text field.
        /// </summary>
        public virtual string Description { get; set; }
        /// <summary>
        /// Not set by the XML constructor, so it starts false.
        /// </summary>
        public virtual bool IsSelected { get; set; }

        #endregion

    }
    #endregion
	
	#region Turn Turret Desc
	/// <summary>
	/// Header record for a turning turret; its stations are TurnToolTurretTools objects that point
	/// back to it.
	/// </summary>
	public class TurnToolTurretDesc: CWCrib
	{
		#region Variables
		private string _name;
		#endregion
		
		#region Properties
		public virtual Int32 Id { get; set; }
		
		/// <summary>
		/// The setter stores the name and then copies it to the inherited CwName through the
		/// getter, so CwName matches the value just assigned.
		/// </summary>
		public virtual string Name
		{
			get{return _name;}
			set{_name = value; CwName = Name;}
		}
		
		public virtual Int32 TotalStns { get; set; }

		public virtual Int32 Units { get; set; }
		
		/// <summary>
		/// A Boolean? flag, not a reference to the ToolAssembly class despite the name.
		/// </summary>
		public virtual Boolean? ToolAssembly { get; set; }
		
		#endregion
		
		/// <summary>
		/// Calls the CWCrib parameterless constructor explicitly and adds no setup of its own.
		/// </summary>
		public TurnToolTurretDesc() : base(){
		}
	}
	#endregion
	
	#region Turn Turret Tools
	/// <summary>
	/// One station entry of a turret: which tool and holder sit in which station, with offsets and
	/// protrusions. It has no base class and no logic.
	/// </summary>
	public class TurnToolTurretTools
	{
		#region Properties
		public virtual Int32 Id { get; set; }

        /// <summary>
        /// Link to the owning turret header; nothing here stops several station entries from
        /// sharing one TurnToolTurretDesc.
        /// </summary>
        public virtual TurnToolTurretDesc TurnToolTurretDesc { get; set; }
		
		public virtual int ToolType { get; set; }

        public virtual Int32 ToolId { get; set; }
		
		public virtual string TabRecSource { get; set; }
		
		/// <summary>
		/// StnNo is an int, while SubStationNumber is a float? and StationId a string; nothing here
		/// ties the three together.
		/// </summary>
		public virtual Int32 StnNo { get; set; }
		
		public virtual string KeyParams { get; set; }
		
		/// <summary>
		/// The nullable ids and offsets stay null until assigned, and HolderId is not mirrored into
		/// another field, unlike TurnTool.HolderId.
		/// </summary>
		public virtual int? HolderId { get; set; }
		
		public virtual int? DiameterOffset { get; set; }
		
		public virtual int? LengthOffset { get; set; }
		
		public virtual int? HolderOrientation { get; set; }
		
		public virtual float? ZProtrusion { get; set; }
		
		public virtual float? XProtrusion { get; set; }
		
		public virtual Boolean? UseAutomaticTipOffset { get; set; }
		
		public virtual float? ZOffset { get; set; }
		
		public virtual float? XOffset { get; set; }
		
		public virtual float? SubStationNumber { get; set; }
		
		public virtual string StationId { get; set; }
		
		public virtual float? GageOffsetX { get; set; }
		
		public virtual float? GageOffsetY { get; set; }
		
		public virtual float? GageOffsetZ { get; set; }
		
		public virtual string CombinationId { get; set; }
		
		public virtual int AsmId { get; set; }
		
		public virtual string Description { get; set; }
		
		#endregion
		
		/// <summary>
		/// Empty constructor; reference and nullable properties start null, and the int properties
		/// start at zero.
		/// </summary>
		public TurnToolTurretTools(){
		}
	}
	#endregion
	
	#region Turn Default Holder
    /// <summary>
    /// Default holder for a turn tool, filled only partly from XML.
    /// </summary>
    public class TurnDefaultHolder : CWHolder
    {
        public TurnDefaultHolder() { }

        /// <summary>
        /// contructor of this class from xml file
        /// </summary>
        public TurnDefaultHolder(AssemblyFromXML asm)
        {
            // Only two values are read from the XML holder part: UNr goes to Description and
            // Descript goes to Comment. All geometry, such as LeadAngle and ShankWidth, stays at
            // zero.
            try
            {
                //holder id
                Description = asm.GetPartHoldValue("UNr", true, false);
                //comment
                Comment = asm.GetPartHoldValue("Descript", true, false);
            }
            catch (Exception ex)
            {
                // Errors set XMLStatus rather than AssemblyStatus and include ex.Message, but only
                // that message text reaches the logger, not the exception object.
                XMLStatus = Enums.XMLStatus.Error;
                ErrorDesc = "Turn holder XML data error: " + ex.Message;
                MessageAndLog.Logger("Turn holder XML error: " + ex.Message, null);
            }
        }
        #region Properties

        public virtual Int32 Id { get; set; }
        public virtual float LeadAngle { get; set; }
        public virtual float ShankWidth { get; set; }
        public virtual float ShankHeight { get; set; }
        public virtual string Comment { get; set; }
        public virtual int HolderEdge { get; set; }
        public virtual int ToolOrientation { get; set; }
        public virtual int? AllowableInsert { get; set; }
        public virtual float? ShankThickness { get; set; }
        public virtual int? HandOfCut { get; set; }
        public virtual int? ShapeDefinedFrom { get; set; }
        public virtual string StlFileName { get; set; }
        public virtual int? StlFileUnit { get; set; }
        public virtual string CoordinateSystem { get; set; }
        public virtual string ComponentName { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        /// <summary>
        /// Not filled by the XML constructor, which puts the holder's UNr in Description instead.
        /// </summary>
        public virtual string HolderNo { get; set; }

        #endregion

    }
    #endregion
	
	#region Diamond Insert
    /// <summary>
    /// Diamond turning insert; the XML constructor sets its geometry to fixed values instead of
    /// reading it from the XML.
    /// </summary>
    public class TurnDiamondInsert : CWTool
    {
        #region Constructor
        public TurnDiamondInsert() { }

        /// <summary>
        /// Contructor of this class from xml file
        /// </summary>
        public TurnDiamondInsert(AssemblyFromXML asm)
        {
            // Only the description, comment, tool id and material come from the XML; Comment and
            // ToolId both take the same cut-part Descript value.
            try
            {
                //description
                Description = asm.GetPartNGValue("UNr", true, false);
                //comment
                Comment = asm.GetPartCutValue("Descript", true, false);
                //tool id
                ToolId = asm.GetPartCutValue("Descript", true, false);
                //tool angle
                IncludedAngle = 35;	//default
                // Convert.ToSingle narrows the double literal, so 13.7 becomes the nearest float,
                // and on the next line .8 becomes 0.8f.
                InscribedCircle = Convert.ToSingle(13.7);	//default
                Radius = Convert.ToSingle(.8);				//default
                //insert thickness
                InsertThickness = Convert.ToSingle(4.7625); //default
                //Relief angle
                ReliefAngle = 0.000f; //default
                //tool material
                Tmc = GetMaterial(asm.GetPartCutValue("Sort", true, false));
                //coolant type
                CoolantType = 1;
            }
            catch (Exception ex) { XMLStatus = Enums.XMLStatus.Error; ErrorDesc = "Mill XML data error: " + ex.Message; MessageAndLog.Logger("Holder XML error: " + ex.Message, null); }
        }
        #endregion

        #region Properties
        public virtual Int32 Id { get; set; }
        /// <summary>
        /// Fixed at 35 by the XML constructor, whatever the XML holds.
        /// </summary>
        public virtual float IncludedAngle { get; set; }
        public virtual float InscribedCircle { get; set; }
        public virtual float Radius { get; set; }
        public virtual string Tmc { get; set; }
        public virtual string Comment { get; set; }
        /// <summary>
        /// Set to 1 by the XML constructor, regardless of any coolant value in the assembly.
        /// </summary>
        public virtual int? CoolantType { get; set; }
        public virtual float? InsertThickness { get; set; }
        public virtual float? ReliefAngle { get; set; }
        public virtual string ToolId { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        #endregion
    }
    #endregion
	
	#region Groove Insert
    /// <summary>
    /// Groove insert holding two radii, a width, a length and an int Reference; it has only the
    /// implicit parameterless constructor and no XML mapping.
    /// </summary>
    public class TurnGrooveInsert : CWTool
    {
        #region Properties
        public virtual Int32 Id { get; set; }
        public virtual float Radius1 { get; set; }
        public virtual float Radius2 { get; set; }
        public virtual float Width { get; set; }
        public virtual float Length { get; set; }
        /// <summary>
        /// Int code with no meaning defined here; it stays at zero unless a caller sets it.
        /// </summary>
        public virtual int Reference { get; set; }
        public virtual string Tmc { get; set; }
        public virtual string Comment { get; set; }
        public virtual int? CoolantType { get; set; }
        public virtual float? InsertThickness { get; set; }
        public virtual float? ReliefAngle { get; set; }
        public virtual string ToolId { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        #endregion
    }
    #endregion
	
	#region Hexagon Insert
    /// <summary>
    /// Hexagon insert with the same properties as TurnDiamondInsert but only a parameterless
    /// constructor, so every value comes from whoever assigns the properties.
    /// </summary>
    public class TurnHexagonInsert : CWTool
    {
        #region Constructor
        public TurnHexagonInsert() { }
        #endregion

        #region Properties
        public virtual Int32 Id { get; set; }
        public virtual float IncludedAngle { get; set; }
        public virtual float InscribedCircle { get; set; }
        public virtual float Radius { get; set; }
        public virtual string Tmc { get; set; }
        public virtual string Comment { get; set; }
        public virtual int? CoolantType { get; set; }
        public virtual float? InsertThickness { get; set; }
        public virtual float? ReliefAngle { get; set; }
        public virtual string ToolId { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        #endregion
    }
    #endregion
	
	#region Triangle Insert
    /// <summary>
    /// Triangle insert, with the same properties and constructor as TurnHexagonInsert.
    /// </summary>
    public class TurnTriangleInsert : CWTool
    {
        #region Constructor
        public TurnTriangleInsert() { }
        #endregion

        #region Properties
        public virtual Int32 Id { get; set; }
        public virtual float IncludedAngle { get; set; }
        public virtual float InscribedCircle { get; set; }
        public virtual float Radius { get; set; }
        public virtual string Tmc { get; set; }
        public virtual string Comment { get; set; }
        public virtual int? CoolantType { get; set; }
        public virtual float? InsertThickness { get; set; }
        public virtual float? ReliefAngle { get; set; }
        public virtual string ToolId { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        #endregion
    }
    #endregion
	
	#region Trigon Insert
    /// <summary>
    /// Trigon insert with the same properties as the other inserts and no XML constructor.
    /// </summary>
    public class TurnTrigonInsert : CWTool
    {
        #region Constructor
        public TurnTrigonInsert() { }
        #endregion

        #region Properties
        public virtual Int32 Id { get; set; }
        public virtual float IncludedAngle { get; set; }
        public virtual float InscribedCircle { get; set; }
        public virtual float Radius { get; set; }
        public virtual string Tmc { get; set; }
        public virtual string Comment { get; set; }
        /// <summary>
        /// CoolantType, InsertThickness and ReliefAngle are nullable here, so an unset value is
        /// null rather than zero.
        /// </summary>
        public virtual int? CoolantType { get; set; }
        public virtual float? InsertThickness { get; set; }
        public virtual float? ReliefAngle { get; set; }
        public virtual string ToolId { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        #endregion
    }
    #endregion
}
