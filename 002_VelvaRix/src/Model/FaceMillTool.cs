/*
 * Builds a face mill record from an XML tool assembly, drawing values from the assembly itself,
 * its NG part, its cutting part and its holding part. The XML constructor converts each number
 * with Convert.ToSingle and derives Protrusion. It turns any exception into an Error status, an
 * ErrorDesc message and a log entry instead of letting the exception escape.
 */
using System;
using System.ComponentModel;
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class FaceMillTool : CWTool
  {
    #region -- Constructor/destructor --

    public FaceMillTool()
    {      

    }

    public FaceMillTool(AssemblyFromXML asm) 
    {
      try
      {
        ToolId = asm.GetPartNGValue("UNr", true);
        BodyDia = Convert.ToSingle(asm.GetToolAssemblyValue("Da", true));
        ToolDia = Convert.ToSingle(asm.GetPartNGValue("DMC", true));
        EffectiveCutLen = Convert.ToSingle(asm.GetPartNGValue("CLength", true)); 
        OverallLen = Convert.ToSingle(asm.GetPartNGValue("Length", true));
        BodyLen = Convert.ToSingle(asm.GetPartNGValue("UseLength", true));
        ShankDia = Convert.ToSingle(asm.GetPartNGValue("DMConflict", true));
        ShankLength = Convert.ToSingle(asm.GetPartNGValue("ZConflict", true));
        // Protrusion is the assembly Length minus the holding part's ZInfluence, so a Length of
        // 150 and a ZInfluence of 50 give 100. This is the only value read from the holding part.
        Protrusion = Convert.ToSingle(asm.GetToolAssemblyValue("Length", true)) - Convert.ToSingle(asm.GetPartHoldValue("ZInfluence", true));
        // Hand of cut comes from the NG part's SpinDir, not from a Sense value on the assembly.
        HandOfCut = asm.GetHandOfCut(asm.GetPartNGValue("SpinDir", true));
        TmcId = GetMaterial(asm.GetPartCutValue("Sort", true));
        // The assembly's Teeth count is stored as NoOfInserts.
        NoOfInserts = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true));
        Comment = asm.GetToolAssemblyValue("ConfiguredDescription", true);
        Description = asm.GetToolAssemblyValue("ConfiguredDescription", true);
      }

      catch (Exception ex)
      {
        XMLStatus = XMLStatus.Error;
        ErrorDesc = "Face Mill XML data error: " + ex.Message;
        MessageAndLog.Logger("Face Mill XML error: " + ex.Message);
      }
    }
    #endregion

    #region -- Fields --

    public virtual int Id { get; set; }

    public virtual int On { get; set; }
    public virtual int? CoolantType { get; set; }

    public virtual string ToolId { get; set; }

    public virtual float ToolDia { get; set; }

    public virtual float BodyDia { get; set; }

    public virtual float ShankDia { get; set; }

    public virtual float ShankLength { get; set; }

    public virtual float EffectiveCutLen { get; set; }

    public virtual float OverallLen { get; set; }

    public virtual float BodyLen { get; set; }

    public virtual float Protrusion { get; set; }

    public virtual int NoOfInserts { get; set; }

    /// <summary>
    /// Neither constructor touches the speed, feed and offset members below. They keep their
    /// defaults until a caller sets them, and the nullable ones stay null.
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
    
    public virtual string TmcId { get; set; }
    
    public virtual string Vendor { get; set; }
    
    public virtual string Description { get; set; }
    
    public virtual string Comment { get; set; }
    
    public virtual string HandOfCut { get; set; }
    #endregion
  }
}
