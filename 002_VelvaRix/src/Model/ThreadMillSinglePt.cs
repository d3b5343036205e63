/*
 * Builds a single-point thread mill record from an XML assembly. It combines NG part, cutting part
 * and assembly-level values into diameters, lengths, angle, hand, material and coolant. Values are
 * read in order, and any conversion failure jumps to the catch. The catch marks XMLStatus as Error
 * and logs the exception, and properties already assigned keep their values.
 */
using System;
using VelvaRix.XML;
using static VelvaRix.Model.Enums;

namespace VelvaRix.Model
{
    public class ThreadMillSinglePt : CWTool
    {
        public ThreadMillSinglePt() { }

        public ThreadMillSinglePt(AssemblyFromXML asm)
        {
            try
            {
                ToolId            = asm.GetPartNGValue("UNr", true, false);
                Dia               = Convert.ToSingle(asm.GetPartNGValue("DMC", true, false));
                MinHoleDia        = Convert.ToSingle(asm.GetToolAssemblyValue("Dp", true, false));     // Min Ø CD (dia at peak)
                // OverallLen comes from the assembly-level Length, not from a part.
                OverallLen        = Convert.ToSingle(asm.GetToolAssemblyValue("Length", true, false));
                // IneffLen is read from the cutting part's ZNose.
                IneffLen          = Convert.ToSingle(asm.GetPartCutValue("ZNose", true, false));
                // EffectiveLength is taken from the NG part's MatchSize1.
                EffectiveLength   = Convert.ToSingle(asm.GetPartNGValue("MatchSize1", true, false));
                ThreadPitchAngle  = Convert.ToSingle(asm.GetPartNGValue("CArc", true, false));
                Protrusion        = Convert.ToSingle(asm.GetPartCutValue("ZInfluence", true, false)); 
                // ShankDia reads the same DMC field as Dia, so the two values match.
                ShankDia          = Convert.ToSingle(asm.GetPartNGValue("DMC", true, false));
                Comment           = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                HandOfCut         = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true, false));
                TmcId             = GetMaterial(asm.GetPartCutValue("Sort", false, false));
                // Vendor is a fixed "None" rather than a value from the XML.
                Vendor            = "None";
                Description       = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                // CoolantType is set last. Any earlier parse failure leaves it null, the default
                // for int?.
                CoolantType       = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false, false));
            }
            catch (Exception ee)
            {
                XMLStatus = XMLStatus.Error;
                ErrorDesc = "Thread SP XML data error: " + ee.Message;
                MessageAndLog.Logger("Thread SP XML data error: " + ee);
            }
        }

        public virtual int Id { get; set; }
        public virtual int On { get; set; }

        public virtual string ToolId { get; set; }
        public virtual float Dia { get; set; }
        public virtual float MinHoleDia { get; set; }
        public virtual float OverallLen { get; set; }
        public virtual float IneffLen { get; set; }
        public virtual float EffectiveLength { get; set; }
        public virtual float ThreadPitchAngle { get; set; }
        public virtual string HandOfCut { get; set; }
        /// <summary>
        /// Nullable, so it stays null unless set after construction.
        /// </summary>
        public virtual int? NumberOfFlutes { get; set; }
        public virtual string TmcId { get; set; }
        public virtual string Comment { get; set; }
        public virtual float Protrusion { get; set; }
        public virtual float ShankDia { get; set; }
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
    }

}
