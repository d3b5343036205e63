/*
 * Builds an end mill record from an XML tool assembly and a ToolType, and uses private helpers to
 * map the type to two numeric codes. The XML constructor reads sizes from the assembly and the
 * cutting part and sets the record on. On any exception it sets XMLStatus to Error, puts a message
 * in ErrorDesc, and passes the exception to the logger.
 */
using System;
using System.ComponentModel;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class Millc : CWTool
  {

    #region -- Constructor/destructor --

    public Millc()
    {

    }

    public Millc(AssemblyFromXML asm, ToolType toolType)
    {
      try
      {
        InsMillBdyId = asm.GetPartNGValue("UNr", true);
        // MillToolType is set near the start and SubType at the very end. An XML failure in
        // between leaves MillToolType set and SubType at 0.
        MillToolType = GetMillToolSubtype(toolType);
        Protrusion = Convert.ToDouble(asm.GetToolAssemblyValue("LColl", true));
        // OverallLen is read from the cutting part, while the diameters and lengths below come
        // from the assembly.
        OverallLen = Convert.ToDouble(asm.GetPartCutValue("Length", true));
        CuttingDia = Convert.ToDouble(asm.GetToolAssemblyValue("DMC", true));
        // CuttingDia and ShankDia share DMC, and EffAxlCutLen and ShoulderLen share CLength.
        ShankDia = Convert.ToDouble(asm.GetToolAssemblyValue("DMC", true));
        EffAxlCutLen = Convert.ToDouble(asm.GetToolAssemblyValue("CLength", true));
        ShoulderLen = Convert.ToDouble(asm.GetToolAssemblyValue("CLength", true));
        Radius = Convert.ToDouble(asm.GetToolAssemblyValue("CRadius", true));
        // CoolentTypeName is read with two false arguments; it is the only lookup here not passed
        // true.
        CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false, false));
        On = 1;
        NoOfFlutes = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true));
        Comment = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        Description = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        // This call uses the unqualified GetHandOfCut rather than the assembly's, applied to the
        // cutting part's SpinDir.
        HandOfCut = GetHandOfCut(asm.GetPartCutValue("SpinDir", true));
        Vendor = "None";
        TmcId = GetMaterial(asm.GetPartCutValue("Sort", true));
        SubType = GetSubType(toolType);
      }

      catch (Exception ex)
      {
        XMLStatus = XMLStatus.Error;
        ErrorDesc = "Mill XML data error: " + ex.Message;
        VelvaRix.MessageAndLog.Logger("Mill XML error: ",ex);
      }
    }
    /// <summary>
    /// Returns 1 for MillFlatEndRip and 3 for every other type. A plain MillFlatEnd therefore gets
    /// SubType 3 while sharing MillToolType 1 with MillFlatEndRip.
    /// </summary>
    private int GetSubType(ToolType toolType)
    {
      return (toolType == ToolType.MillFlatEndRip) ? 1 : 3;
    }
    // Returns Tool Sub Type Value
    private int GetMillToolSubtype(ToolType toolType)
    {
      // Maps flat end to 1, ball end to 2, hog nose to 3, corner round to 4 and flat-end rip to 1;
      // any other ToolType gives 0. For example, MillHogNose yields MillToolType 3 and SubType 3.
      switch (toolType)
      {
        case ToolType.MillFlatEnd:
          return 1;
        case ToolType.MillBallEnd:
          return 2;
        case ToolType.MillHogNose:
          return 3;
        case ToolType.CornerRound:
          return 4;
        case ToolType.MillFlatEndRip:
          return 1;
        default:
          return 0;
      }
    }

    #endregion

    #region -- Fields --


    public virtual int Id { get; set; }

    public virtual int On { get; set; }

    [Description("Tool ID")]
    public virtual string InsMillBdyId { get; set; }

    public virtual int MillToolType { get; set; }

    public virtual int SubType { get; set; }

    [Description("End Radius")]
    public virtual double Radius { get; set; }

    [Description("Diameter D1")]
    public virtual double CuttingDia { get; set; }

    [Description("Flute Length (L2)")]
    public virtual double EffAxlCutLen { get; set; }

    [Description("Overall Length (L1)")]
    public virtual double OverallLen { get; set; }

    [Description("Hand Of Cut")]
    public virtual string HandOfCut { get; set; }

    [Description("No. Of Flutes")]
    public virtual int NoOfFlutes { get; set; }

    [Description("Tool Material")]
    public virtual string TmcId { get; set; }

    [Description("Comment")]
    public virtual string Comment { get; set; }

    [Description("Protrusion (L3)")]
    public virtual double Protrusion { get; set; }

    [Description("Shank Dia. (D2)")]
    public virtual double ShankDia { get; set; }

    [Description("Shoulder Length (L4)")]
    public virtual double ShoulderLen { get; set; }

    /// <summary>
    /// Here CoolantType is a nullable double rather than the nullable int used by the other tools,
    /// so GetCoolant's result is converted when stored.
    /// </summary>
    public virtual double? CoolantType { get; set; }

    public virtual double SpindleSpeed { get; set; }

    public virtual double ZFeedrate { get; set; }

    public virtual int DiameterOffset { get; set; }

    public virtual int LengthOffset { get; set; }

    public virtual double XyFeedrate { get; set; }

    public virtual double LeadinFeedrate { get; set; }

    public virtual double LeadoutFeedrate { get; set; }

    public virtual double? SurfaceFeed { get; set; }

    public virtual double? FeedPerRev { get; set; }

    public virtual int IsSurfaceFeedConstant { get; set; }
    public virtual string Vendor { get; set; }
    public virtual string Description { get; set; }
    public virtual bool IsSelected { get; set; }

    /// <summary>
    /// Neither constructor sets ElementID, ElementComment or ElementType.
    /// </summary>
    public virtual string ElementID { get; set; }
    public virtual string ElementComment { get; set; }
    public virtual string ElementType { get; set; }
    #endregion
  }
}
