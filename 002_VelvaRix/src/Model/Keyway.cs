/*
 * Builds a keyway cutter record from an XML tool assembly, and also provides a parameterless
 * constructor for an empty record. The XML constructor reads dimensions mostly from the NG part
 * and cut data from the assembly, converting numbers with Convert.ToSingle. It catches any
 * exception and records it in XMLStatus and ErrorDesc, and logs only its message.
 */
using System;
using System.ComponentModel;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class Keyway : CWTool
  {
    #region -- Constructor/destructor --

    public Keyway()
    {

    }

    public Keyway(AssemblyFromXML asm)
    {

      try
      {
        ToolId = asm.GetPartNGValue("UNr", true);
        EffectiveDia = Convert.ToSingle(asm.GetPartNGValue("DMC", true));
        ShankDia = Convert.ToSingle(asm.GetPartNGValue("NeckDia", true));
        // Both corner radii are set to 0 instead of being read from the XML, so they are never
        // null once the constructor gets past these lines.
        BottomRad = 0F;
        TopRad = 0F;
        CutLen = Convert.ToSingle(asm.GetPartNGValue("CLength", true));
        OverallLen = Convert.ToSingle(asm.GetPartNGValue("Length", true));
        // Here Protrusion comes from the NG part's ZInfluence.
        Protrusion = Convert.ToSingle(asm.GetPartNGValue("ZInfluence", true));
        CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", requested: false));
        HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true));
        TmcId = GetMaterial(asm.GetPartCutValue("Sort", true));
        NoOfFlutes = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true));
        // Comment takes Descript, while Description takes ConfiguredDescription.
        Comment = asm.GetToolAssemblyValue("Descript", true);
        Description = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        // Vendor is always the literal "None" for a keyway built from XML.
        Vendor = "None";
      }
      catch (Exception ex)
      {
        XMLStatus = XMLStatus.Error;
        ErrorDesc = "KeyWay data error: " + ex.Message;
        VelvaRix.MessageAndLog.Logger("KeyWay XML error: " + ex.Message);
      }
    }

    #endregion

    #region -- Fields --


    public virtual int Id { get; set; }

    public virtual int On { get; set; }
    
    public virtual string ToolId { get; set; }

    public virtual float? EffectiveDia { get; set; }

    public virtual float? ShankDia { get; set; }

    /// <summary>
    /// In an empty record these nullable sizes start as null, not 0.
    /// </summary>
    public virtual float? BottomRad { get; set; }

    public virtual float? TopRad { get; set; }

    public virtual float? CutLen { get; set; }

    public virtual float? OverallLen { get; set; }
    
    public virtual string HandOfCut { get; set; }
    
    public virtual int NoOfFlutes { get; set; }
    
    public virtual string TmcId { get; set; }
    
    public virtual string Comment { get; set; }
    
    public virtual float Protrusion { get; set; }

    public virtual int? CoolantType { get; set; }

    /// <summary>
    /// Both constructors leave speeds, feeds and offsets at their defaults.
    /// </summary>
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
