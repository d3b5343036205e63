/*
 * Holds the fields of a milling tool record that has no XML constructor. Only the implicit
 * parameterless constructor exists, so every property starts at its default and must be set by the
 * caller.
 */
using static VelvaRix.Model.Enums;
using VelvaRix.XML;

namespace VelvaRix.Model
{
  public class MillUdTool : CWTool
  {
    #region -- Constructor/destructor --



    #endregion

    #region -- Fields --


    public virtual int Id { get; set; }

    public virtual int On { get; set; }
    
    public virtual string ToolId { get; set; }

    public virtual string Designation { get; set; }

    /// <summary>
    /// CutDia and the other dimensions are non-nullable floats, so they start at 0.
    /// </summary>
    public virtual float CutDia { get; set; }

    public virtual float ShankDia { get; set; }

    public virtual float TipLength { get; set; }

    public virtual float CutLen { get; set; }

    public virtual float OverallLen { get; set; }

    public virtual float Protrusion { get; set; }

    public virtual float TipOffset { get; set; }

    public virtual string HandOfCut { get; set; }

    public virtual int NumOfFlutes { get; set; }

    public virtual string TmcId { get; set; }

    public virtual string Comment { get; set; }

    public virtual string ToolName { get; set; }

    public virtual float ShoulderLen { get; set; }

    public virtual int? CoolantType { get; set; }

    public virtual float SpindleSpeed { get; set; }
    public virtual float ZFeedrate { get; set; }
    public virtual int DiameterOffset { get; set; }
    public virtual int LengthOffset { get; set; }
    public virtual float XyFeedrate { get; set; }
    public virtual float LeadinFeedrate { get; set; }
    public virtual float LeadoutFeedrate { get; set; }

    /// <summary>
    /// SurfaceFeed and FeedPerRev are nullable, so an unset value reads as null rather than 0.
    /// </summary>
    public virtual float? SurfaceFeed { get; set; }

    public virtual float? FeedPerRev { get; set; }

    public virtual int IsSurfaceFeedConstant { get; set; }

    #endregion
  }
}
