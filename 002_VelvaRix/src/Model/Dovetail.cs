/*
 * Builds a dovetail cutter record from an XML tool assembly by reading dimensions, cut data and
 * descriptive text by name and converting the numbers with Convert.ToSingle. Any exception during
 * that reading is caught, recorded through XMLStatus and ErrorDesc, and logged with its message,
 * so bad XML data never makes construction throw. Properties set before the failure keep their
 * values.
 */
using System;
using System.ComponentModel;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class Dovetail : CWTool
  {
    #region -- Constructor/destructor --

    public Dovetail()
    {
    }
    public Dovetail(AssemblyFromXML asm)
    {

      try
      {
        ToolId = asm.GetPartNGValue("UNr", true);
        EffectiveDia = Convert.ToSingle(asm.GetPartNGValue("DMC", true));
        ShankDia = Convert.ToSingle(asm.GetPartNGValue("NeckDia", true));
        Radius = Convert.ToSingle(asm.GetToolAssemblyValue("CRadius", true));
        // The stored angle is 180 minus CMainArc, so a CMainArc of 135 gives an Angle of 45.
        Angle = 180 - Convert.ToSingle(asm.GetPartNGValue("CMainArc", true));
        OverallLen = Convert.ToSingle(asm.GetPartNGValue("Length", true));
        // Protrusion is taken directly from the assembly's LColl, with nothing subtracted from the
        // overall length.
        Protrusion = Convert.ToSingle(asm.GetToolAssemblyValue("LColl", true));
        CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", requested: false));
        HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true));
        TmcId = GetMaterial(asm.GetPartCutValue("Sort", true));
        NoOfFlutes = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true));
        // Comment and Description both hold ConfiguredDescription, and Vendor is always set to the
        // literal "None".
        Comment = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        Description = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        Vendor = "None";
      }
      catch (Exception ex)
      {

        XMLStatus = XMLStatus.Error;
        ErrorDesc = "Dove Tail XML data error: " + ex.Message;
        VelvaRix.MessageAndLog.Logger("Dove Tail XML error: " + ex.Message);
      }
    }

    #endregion

    #region -- Fields --


    public virtual int Id { get; set; }

    public virtual int On { get; set; }

    [Description("Tool ID")]
    public virtual string ToolId { get; set; }

    /// <summary>
    /// EffectiveDia and the other nullable dimensions are never null after a successful XML build,
    /// because each is assigned a converted number. Only the parameterless constructor, or a
    /// failure before their lines, leaves them null.
    /// </summary>
    [Description("Diameter (D1)")]
    public virtual float? EffectiveDia { get; set; }

    [Description("Shank dia (D1)")]
    public virtual float? ShankDia { get; set; }

    [Description("Radius (R)")]
    public virtual float? Radius { get; set; }

    [Description("Tip Angle (A)")]
    public virtual float? Angle { get; set; }

    [Description("Overall Length (L1)")]
    public virtual float? OverallLen { get; set; }

    [Description("Hand Of Cut")]
    public virtual string HandOfCut { get; set; }

    [Description("No. Of Flutes")]
    public virtual int NoOfFlutes { get; set; }

    [Description("Tool Material")]
    public virtual string TmcId { get; set; }

    [Description("Comment")]
    public virtual string Comment { get; set; }

    [Description("Protrusion (L3)")]
    public virtual float Protrusion { get; set; }

    /// <summary>
    /// CoolantType is GetCoolant applied to CoolentTypeName. That is the only value this
    /// constructor reads with requested set to false.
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
