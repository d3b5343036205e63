/*
 * Builds a countersink or spot-drill tool record from an XML tool assembly by copying named values
 * from the assembly's part and tool sections into typed properties. The parameterless constructor
 * leaves every property at its default. The XML constructor fills the properties in one pass. If
 * any lookup or conversion throws, it sets the base XMLStatus to Error and stores a message in
 * ErrorDesc instead of rethrowing. Properties set before the failing step keep their values, and
 * later ones stay at their defaults.
 */
using System;
using System.ComponentModel;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class CounterSink : CWTool
  {
    #region -- Constructor/destructor --

    public CounterSink()
    {
    }

    /// <summary>
    /// toolType only decides where ShankDia comes from. Every other value is read the same way for
    /// both kinds of tool.
    /// </summary>
    public CounterSink(AssemblyFromXML asm, ToolType toolType)
    {

      try
      {
        ToolId = asm.GetPartCutValue("UNr", true);
        SizeDesignation = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        // A countersink takes its shank from NeckDia and a spot drill takes it from DMC, so for a
        // spot drill ShankDia equals Diameter. Any other ToolType leaves ShankDia at 0.
        if (toolType == ToolType.CounterSink)
        {
          ShankDia = Convert.ToSingle(asm.GetPartNGValue("NeckDia", true));
        }
        else if (toolType == ToolType.SpotDrill)
        {
          ShankDia = Convert.ToSingle(asm.GetPartNGValue("DMC", true));
        }
        Diameter = Convert.ToSingle(asm.GetPartNGValue("DMC", true));
        EndDia = Convert.ToSingle(asm.GetPartNGValue("CWidth", true));
        CounterSinkAngle = Convert.ToSingle(asm.GetPartNGValue("CArc", true));
        Length = Convert.ToSingle(asm.GetPartNGValue("Length", true));
        ShoulderLen = Convert.ToSingle(asm.GetPartNGValue("CLength", true));
        // Protrusion is read from the cutting part's ZInfluence, while Length and ShoulderLen come
        // from the NG part.
        Protrusion = Convert.ToSingle(asm.GetPartCutValue("ZInfluence", true));
        NumberOfTeeth = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true));
        CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", requested: false));
        HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true));
        TmcId = GetMaterial(asm.GetPartCutValue("Sort", true));
        Comment = asm.GetPartNGValue("Descript", true);
        Description = asm.GetToolAssemblyValue("Descript", true);
      }
      catch (Exception ex)
      {

        XMLStatus = XMLStatus.Error;
        ErrorDesc = "Counter Sink XML data error: " + ex.Message;
        // Concatenating the exception itself, not ex.Message, writes its full text, including the
        // stack trace, to the log.
        VelvaRix.MessageAndLog.Logger("Counter Sink XML data error: " + ex);
      }
    }

    #endregion

    #region -- Fields --


    public virtual int Id { get; set; }

    public virtual int On { get; set; }

    [Description("Tool ID")]
    public virtual string ToolId { get; set; }

    [Description("Size Designation")]
    public virtual string SizeDesignation { get; set; }

    [Description("Diameter")]
    public virtual float Diameter { get; set; }

    [Description("C Sink Angle")]
    public virtual float CounterSinkAngle { get; set; }

    [Description("Flute Length (L2)")]
    public virtual float Length { get; set; }

    [Description("Hand Of Cut")]
    public virtual string HandOfCut { get; set; }

    [Description("No. Of Flutes")]
    public virtual int? NumberOfTeeth { get; set; }

    [Description("Tool Material")]
    public virtual string TmcId { get; set; }

    [Description("Comment")]
    public virtual string Comment { get; set; }

    [Description("Protrusion (L3)")]
    public virtual float Protrusion { get; set; }

    [Description("Shank Dia (D2)")]
    public virtual float ShankDia { get; set; }

    [Description("End Dia (D3)")]
    public virtual float EndDia { get; set; }

    [Description("Shoulder Length (L4)")]
    public virtual float ShoulderLen { get; set; }

    public virtual int? CoolantType { get; set; }

    public virtual float SpindleSpeed { get; set; }
    public virtual float ZFeedrate { get; set; }
    
    public virtual int DiameterOffset { get; set; }
    
    public virtual int LengthOffset { get; set; }

    public virtual float? SurfaceFeed { get; set; }

    public virtual float? FeedPerRev { get; set; }

    public virtual int IsSurfaceFeedConstant { get; set; }
    public virtual string Vendor { get; set; }
    public virtual string Description { get; set; }

    #endregion

  }
}
