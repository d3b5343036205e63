/*
 * Builds a lollipop cutter record from an XML tool assembly, reading each value by name,
 * converting it and storing it in a typed property. The XML constructor derives the shoulder
 * length from the cutting length and stores Protrusion as a whole number. Any exception stops the
 * reading; it is recorded in XMLStatus and ErrorDesc and logged with its message.
 */
using System;
using System.ComponentModel;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class Lollipop : CWTool
  {
    #region -- Constructor/destructor --

    public Lollipop()
    {

    }

    public Lollipop(AssemblyFromXML asm)
    {
      try
      {
        ToolId = asm.GetPartNGValue("UNr", true);
        ToolDia = Convert.ToSingle(asm.GetPartNGValue("DMC", true));
        ShankDia = Convert.ToSingle(asm.GetPartNGValue("NeckDia", true));
        // ShoulderLen is CLength multiplied by 1.0097 and narrowed back to float, so a CLength of
        // 20 gives 20.194. EffectiveCutLen on the next line keeps the unscaled CLength.
        ShoulderLen = Convert.ToSingle(Convert.ToSingle(asm.GetToolAssemblyValue("CLength", true)) * 1.0097);
        EffectiveCutLen = Convert.ToSingle(asm.GetToolAssemblyValue("CLength", true));
        OverallLen = Convert.ToSingle(asm.GetPartNGValue("Length", true));
        // Convert.ToInt32 on text accepts only whole numbers. A ZInfluence such as "12.5" throws
        // and sends control to the catch, leaving every later property at its default.
        Protrusion = Convert.ToInt32(asm.GetPartNGValue("ZInfluence", true));
        CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", requested: false));
        HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true));
        TmcId = GetMaterial(asm.GetPartCutValue("Sort", true));
        NoOfFlutes = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true));
        Comment = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        Description = asm.GetToolAssemblyValue("ConfiguredDescription", true);
      }

      catch (Exception ex)
      {
        XMLStatus = XMLStatus.Error;
        ErrorDesc = "Lollipop XML data error: " + ex.Message;
        MessageAndLog.Logger("Lollipop XML error: " + ex.Message);
      }
    }

    #endregion

    #region -- Fields --


    public virtual int Id { get; set; }

    public virtual int On { get; set; }
    
    public virtual string ToolId { get; set; }
    
    public virtual float ToolDia { get; set; }
    
    public virtual float ShankDia { get; set; }

    public virtual float ShoulderLen { get; set; }

    public virtual float EffectiveCutLen { get; set; }

    public virtual float OverallLen { get; set; }

    public virtual int Protrusion { get; set; }

    public virtual string HandOfCut { get; set; }

    public virtual int NoOfFlutes { get; set; }

    public virtual string TmcId { get; set; }

    public virtual string Comment { get; set; }

    /// <summary>
    /// CoolantType stays null when the record is built without XML.
    /// </summary>
    public virtual int? CoolantType { get; set; }

    public virtual float SpindleSpeed { get; set; }

    public virtual float ZFeedrate { get; set; }


    public virtual int DiameterOffset { get; set; }

    public virtual int LengthOffset { get; set; }

    public virtual float XyFeedrate { get; set; }

    public virtual float LeadinFeedrate { get; set; }

    public virtual float LeadoutFeedrate { get; set; }

    public virtual float? SurfaceFeed { get; set; }

    public virtual float? FeedPerRev { get; set; }

    public virtual int IsSurfaceFeedConstant { get; set; }
    public virtual string Vendor { get; set; }
    public virtual string Description { get; set; }

    #endregion
  }
}
