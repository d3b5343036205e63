/*
 * Builds and checks one mill or turn tool assembly read from XML, and records the first failure as
 * an Error status with a description instead of throwing. The constructor reads the IDs and tool
 * class from the AssemblyFromXML. It then builds a tool object through CreateValidateTool and a
 * holder through CreateValidateHolder, and finally looks the tool and holder up in the database,
 * stopping at the first step that fails. Callers read the results from the public properties,
 * together with AssemblyStatus and ErrorDesc.
 */
using System;
using VelvaRix.Model;
using static VelvaRix.Model.Enums;
using VelvaRix.DataBase;
using VelvaRix.XML;

namespace VelvaRix.ToolTypes
{
    public class AsseTypeMillTurn : Attribute
    {
        public virtual string HolderXMLId
        { get; set; }

        public virtual int HolderCWId
        { get; set; }

        public virtual string AssemblyWTID
        { get; set; }
        public virtual int AssemblyCWID { get; set; }
        public virtual TypeMillTurn AsseType { get; set; }
        public virtual AssemblyStatus AssemblyStatus { get; set; }
        public virtual int ToolCWID { get; set; }
        public virtual Model.Enums.ToolType ToolCWType { get; set; }
        public virtual string ToolXMLId { get; set; }
        public virtual Model.Enums.ToolType ToolXMLType { get; set; }
        public virtual AssemblyFromXML AssemblyXML { get; set; }
        public virtual string ErrorDesc { get; set; }
        public virtual bool AddedToCrib { get; set; }

        public virtual CWTool CWTool { get; set; }
        public virtual CWHolder CWHolder { get; set; }

        public AsseTypeMillTurn()
        {
        }

        /// <summary>
        /// Each check runs only when the previous one passed, so ErrorDesc describes the earliest
        /// failure. On success this constructor never assigns AssemblyStatus, so it keeps its
        /// default value.
        /// </summary>
        public AsseTypeMillTurn(TypeMillTurn typAssem, AssemblyFromXML asm, DB db)
        {
            try
            {
                AsseType = typAssem;
                AssemblyWTID = asm.GetToolAssemblyValue("ID");
                HolderXMLId = asm.GetPartHoldValue("UNr");
                ToolXMLId = asm.GetPartNGValue("UNr");
                // The first three characters of the PartNG ClassName select the tool type. A
                // ClassName shorter than three characters makes Substring throw, and the catch
                // below records that as an assembly error.
                ToolXMLType = ToolTypes.GetToolTypeFromXMLID(asm.GetPartNGValue("ClassName").Substring(0, 3));
                
                // The database type starts out equal to the XML type, and nothing in this
                // constructor changes it afterwards.
                ToolCWType = ToolXMLType;
                AssemblyXML = asm;

                // A null tool means CreateValidateTool has no case for this type. A built tool may
                // also report its own XMLStatus error and description.
                CWTool = CreateValidateTool(ToolXMLType, asm);
                if (CWTool == null || ToolXMLType == Model.Enums.ToolType.Unknown)
                {
                    AssemblyStatus = AssemblyStatus.Error;
                    ErrorDesc = "Unknown Tool Type or Tool error";
                }
                else if (CWTool != null && CWTool.XMLStatus == XMLStatus.Error)
                {
                    AssemblyStatus = AssemblyStatus.Error;
                    ErrorDesc = CWTool.ErrorDesc;
                }
                else
                {
                    // The holder is built only after the tool passed, so a tool error hides any
                    // holder error.
                    CWHolder = CreateValidateHolder(typAssem, asm);
                    if (CWHolder == null)
                    {
                        AssemblyStatus = AssemblyStatus.Error;
                        ErrorDesc = "Holder error";
                    }
                    else if (CWHolder != null && CWHolder.XMLStatus == XMLStatus.Error)
                    {
                        AssemblyStatus = AssemblyStatus.Error;
                        ErrorDesc = CWHolder.ErrorDesc;
                    }
                    else
                    {
                        // The tool is looked up in the database by its XML number only once both
                        // XML objects are valid.
                        var toolDBValidat = new ToolReader(ToolXMLId, ToolXMLType, db);
                        if (toolDBValidat.DBReadStatus == DBReadStatus.Error)
                        {
                            AssemblyStatus = AssemblyStatus.Error;
                            ErrorDesc = toolDBValidat.ErrorDesc; //used if error
                        }
                        else
                        {
                            // When the read status is neither Error nor OK, ToolCWID stays 0 and
                            // the holder lookup still runs.
                            if (toolDBValidat.DBReadStatus == DBReadStatus.OK)
                            {
                                ToolCWID = toolDBValidat.CWID;
                            }

                            // The holder is looked up with the mill/turn type as well as its XML
                            // number.
                            var holDBValidat = new HolderReader(HolderXMLId, typAssem, db);
                            if (holDBValidat.DBReadStatus == DBReadStatus.Error)
                            {
                                AssemblyStatus = AssemblyStatus.Error;
                                ErrorDesc = holDBValidat.ErrorDesc; //used if error
                            }
                            else if (holDBValidat.DBReadStatus == DBReadStatus.OK)
                            {
                                HolderCWId = holDBValidat.CWID;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above lands here, such as a missing requested
                // DataField thrown by GetValidateResult. ErrorDesc then only names the mill/turn
                // type, and the exception detail goes to the log.
                AssemblyStatus = AssemblyStatus.Error;
                ErrorDesc = typAssem.ToString() + " Assembly XML error.";
               MessageAndLog.Logger(typAssem.ToString() + " Assembly XML error.",ex);
            }
        }

        /// <summary>
        /// Mill gets a MillHolderLibrary and every other TypeMillTurn value gets a
        /// TurnDefaultHolder. The constructor calls this virtual method, so an override runs before
        /// a derived class's constructor body.
        /// </summary>
        protected virtual CWHolder CreateValidateHolder(TypeMillTurn typeMillTurn, AssemblyFromXML asm)
        {
            if (typeMillTurn == TypeMillTurn.Mill)
            {
                return new MillHolderLibrary(asm);
            }
            else
            {
               return new TurnDefaultHolder(asm);
            }
        }

        /// <summary>
        /// Maps the tool type to the class that reads and checks its XML values. Several types
        /// share one class, and Millc and CounterSink receive the type to tell them apart. Any type
        /// without a case, Unknown included, yields null, which the constructor records as an
        /// error.
        /// </summary>
        protected virtual CWTool CreateValidateTool(Model.Enums.ToolType toolType, AssemblyFromXML asm)
        {
            switch (toolType)
            {
                case Model.Enums.ToolType.Bore:
                    return new Bores(asm);
                case Model.Enums.ToolType.Drill:
                    return new Drills(asm);
                case Model.Enums.ToolType.MillFlatEnd:
                    return new Millc(asm, toolType);
                case Model.Enums.ToolType.MillFlatEndRip:
                    return new Millc(asm, toolType);
                case Model.Enums.ToolType.MillBallEnd:
                    return new Millc(asm, toolType);
                case Model.Enums.ToolType.MillHogNose:
                    return new Millc(asm, toolType);
                case Model.Enums.ToolType.Ream:
                    return new Reamers(asm);                
                case Model.Enums.ToolType.TapCutting:
                    return new NTaps(asm);
                case Model.Enums.ToolType.TapRolling:
                    return new NTaps(asm);
                case Model.Enums.ToolType.CornerRound:
                    return new CornerRounding(asm);
                case Model.Enums.ToolType.CenterDrill:
                    return new CenterDrill(asm);
                case Model.Enums.ToolType.TaperEndMill:
                    return new Taper(asm);
                case Model.Enums.ToolType.TaperBallNoseMill:
                    return new Taper(asm);
                case Model.Enums.ToolType.TaperHogNoseMill:
                    return new Taper(asm);
                case Model.Enums.ToolType.CounterSink:
                    return new CounterSink(asm, toolType);
                case Model.Enums.ToolType.SpotDrill:
                    return new CounterSink(asm, toolType);
                case Model.Enums.ToolType.SinglePointThreadMill:
                    return new ThreadMillSinglePt(asm);
                case Model.Enums.ToolType.MultiPointThreadMill:
                    return new ThreadMillMultiPt(asm);

                case Model.Enums.ToolType.DoveTail:
                    return new Dovetail(asm);
                case Model.Enums.ToolType.Keyway:
                    return new Keyway(asm);
                case Model.Enums.ToolType.Lollipop:
                    return new Lollipop(asm);

                case Model.Enums.ToolType.MillFace:
                    return new FaceMillTool(asm);

                //Turn
                case Model.Enums.ToolType.TurnDiamond:
                    return new TurnDiamondInsert(asm);
                default: 
                    return null;
            }
        }

    }
}
