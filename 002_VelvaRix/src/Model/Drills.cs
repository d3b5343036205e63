/*
 * Builds a solid drill record from an XML tool assembly, reading most values from the
 * tool-assembly section and converting them to doubles. The XML constructor marks the drill as on
 * and derives some values from others. On any exception it sets XMLStatus to Error, puts a message
 * in ErrorDesc and logs the full exception rather than throwing.
 */
using System;
using System.ComponentModel;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class Drills : CWTool
  {
    #region -- Constructor/destructor --

    public Drills()
    {

    }

    public Drills(AssemblyFromXML asm)
    {
      try
      {
        NonInsDrillId = asm.GetPartCutValue("UNr", true);
        // On is set to 1 for every drill built from XML. The parameterless constructor leaves it
        // at 0.
        On = 1;
        Description = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        Description = asm.GetToolAssemblyValue("Descript", true);
        // CutDia, FractOrNo and ShankDia all come from DMC, so the shank always equals the cutting
        // diameter. FractOrNo is the number's text form: a DMC of 6.5 gives "6.5" under a culture
        // that uses a decimal point.
        CutDia = Convert.ToDouble(asm.GetToolAssemblyValue("DMC", true));
        FractOrNo = Convert.ToDouble(asm.GetToolAssemblyValue("DMC", true)).ToString();
        ShankDia = Convert.ToDouble(asm.GetToolAssemblyValue("DMC", true));
        OverallLen = Convert.ToDouble(asm.GetPartNGValue("Length", true));
        EffAxlCutLen = Convert.ToDouble(asm.GetToolAssemblyValue("CLength", true));
        // Protrusion is the overall length minus LColl, so a Length of 100 and an LColl of 40 give
        // 60. The subtraction reads OverallLen, so this line must stay after the line that sets
        // it.
        Protrusion = OverallLen - Convert.ToDouble(asm.GetToolAssemblyValue("LColl", true));
        // EffAxlCutLen and ShoulderLen both take CLength.
        ShoulderLen = Convert.ToDouble(asm.GetToolAssemblyValue("CLength", true));
        TipAngle = Convert.ToDouble(asm.GetToolAssemblyValue("CArc", true));
        NoOfFlutes = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true));
        CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", requested: false));
        Comment = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true));
        TmcId = GetMaterial(asm.GetPartCutValue("Sort", true));
        Vendor = "None";
      }
      catch (Exception ex)
      {
        XMLStatus = XMLStatus.Error;
        ErrorDesc = "Drill XML data error: " + ex.Message;
        VelvaRix.MessageAndLog.Logger("Drill XML data error: " + ex);
      }
    }

    #endregion

    #region -- Fields --


    public virtual int Id { get; set; }
    
    public virtual int On { get; set; }
    
    [Description("Tool ID")]
    public virtual string NonInsDrillId { get; set; }
    
    [Description("Fraction Or No.")]
    public virtual string FractOrNo { get; set; }
    
    [Description("Diameter (D1)")]
    public virtual double CutDia { get; set; }
    
    [Description("Flute Length (L2)")]
    public virtual double EffAxlCutLen { get; set; }
    
    [Description("Overall Length (L1)")]
    public virtual double OverallLen { get; set; }
    
    [Description("No Of Flutes")]
    public virtual int NoOfFlutes { get; set; }
    
    [Description("Hand Of Cut")]
    public virtual string HandOfCut { get; set; }
    
    [Description("Tip Angle (A)")]
    public virtual double TipAngle { get; set; }
    
    /// <summary>
    /// The XML constructor does not set IneffectiveLength or ToolTipType, so they stay at 0 unless
    /// a caller assigns them.
    /// </summary>
    [Description("Tip Length (A)")]
    public virtual double IneffectiveLength { get; set; }
    
    public virtual string TmcId { get; set; }
    
    [Description("Protrusion (L3)")]
    public virtual string Comment { get; set; }
    
    [Description("Protrusion (L3)")]
    public virtual double Protrusion { get; set; }
    
    [Description("Shank Dia (D2)")]
    public virtual double ShankDia { get; set; }
    
    public virtual int ToolTipType { get; set; }
    
    [Description("Shoulder Length (L4)")]
    public virtual double ShoulderLen { get; set; }
    
    public virtual int? CoolantType { get; set; }
    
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
    /// <summary>
    /// IsSelected starts false in both constructors.
    /// </summary>
    public virtual bool IsSelected { get; set; }

    #endregion
  }
}
