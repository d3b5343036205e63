/*
 * Builds a taper tool record from an XML assembly. It reads diameter, radius, angle, lengths,
 * flutes and text values, then classifies the cutting end from the radius and diameter. Values are
 * read in a fixed order. Some properties are written twice, and the later read wins. A conversion
 * failure jumps to the catch, which sets XMLStatus to Error and logs the exception; properties
 * assigned before the failure keep their values.
 */
using System;
using VelvaRix.XML;
using static VelvaRix.Model.Enums;


namespace VelvaRix.Model
{
    public class Taper : CWTool
    {
        public Taper() { 
        }

        public Taper(AssemblyFromXML asm)
        {
            try
            {
                ToolId           = asm.GetPartNGValue("UNr", true, false);
                // ToolDiameter comes from the assembly-level DMC, not from a part. GetTaperType
                // compares EndRadius against this value.
                ToolDiameter     = Convert.ToSingle(asm.GetToolAssemblyValue("DMC", true, false));
                EndRadius        = Convert.ToSingle(asm.GetToolAssemblyValue("CRadius", true, false));
                TaperAngle       = Convert.ToSingle(asm.GetToolAssemblyValue("g", true, false));
                TaperLength      = Convert.ToSingle(asm.GetPartNGValue("ZConflict", true, false));
                OverallLength    = Convert.ToSingle(asm.GetPartCutValue("Length", true, false));
                HandOfCut        = asm.GetHandOfCut(asm.GetPartCutValue("SpinDir", true, false));
                Protrusion       = Convert.ToSingle(asm.GetPartNGValue("ZInfluence", true, false)); 
                // ShankDia is taken from the NG part's MatchSize1, not from a diameter field.
                ShankDia         = Convert.ToSingle(asm.GetPartNGValue("MatchSize1", true, false));
                ShoulderLen      = Convert.ToSingle(asm.GetToolAssemblyValue("LColl", true, false));
                NumberOfFlutes   = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true, false));
                // This call has to follow the EndRadius and ToolDiameter reads, because it
                // classifies their current values.
                CutEndType       = GetTaperType(EndRadius, ToolDiameter);
                Description      = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);

                CoolantType      = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false, false));
                // Comment reads the same ConfiguredDescription as Description, so both hold the
                // same text.
                Comment          = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                // This Sense-based value replaces the HandOfCut set from SpinDir above, so the
                // stored hand of cut comes from the assembly.
                HandOfCut        = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true, false));
                TmcId            = GetMaterial(asm.GetPartCutValue("Sort", false, false));

                // Vendor is not read from the XML and is always the text "None".
                Vendor           = "None";
            }
            catch (Exception ee)
            {
                XMLStatus = XMLStatus.Error;
                ErrorDesc = "Taper XML data error: " + ee.Message;
                MessageAndLog.Logger("Taper XML data error: " + ee);
            }
        }

        /// <summary>
        /// Classifies the cutting end by comparing the radius with half the diameter. A radius of 0
        /// gives 1. A radius equal to half the diameter gives 2. A radius between 0 and half gives
        /// 3. Anything else gives 0.
        /// </summary>
        private int GetTaperType(float radius, float endDia)
        {
            if (radius == 0)
                return 1;
            // This is an exact float comparison. Diameter 10 with radius 5 gives 2, while radius
            // 4.999 fails this test and gives 3 on the next line.
            if (radius == endDia / 2)
                return 2;
            if (radius>0 && radius<(endDia/2))
                return 3;

            // A negative radius, or one larger than half the diameter (for example radius 6 with
            // diameter 10), gives 0.
            return 0;

        }

        public virtual int Id { get; set; }
        public virtual int On { get; set; }

        public virtual float ToolDiameter { get; set; }
        public virtual float EndRadius { get; set; }
        public virtual float TaperAngle { get; set; }
        public virtual float TaperLength { get; set; }
        public virtual float OverallLength { get; set; }
        public virtual int? NumberOfFlutes { get; set; }
        /// <summary>
        /// Holds the 0 to 3 value produced by GetTaperType.
        /// </summary>
        public virtual int CutEndType { get; set; }
      
        public virtual float Protrusion { get; set; }
        public virtual float ShankDia { get; set; }
        public virtual float ShoulderLen { get; set; }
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

        public virtual string ToolId { get; set; }
        public virtual string TmcId { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        public virtual string Comment { get; set; }
        public virtual string HandOfCut { get; set; }
        public virtual int? CoolantType { get; set; }



    }
}
