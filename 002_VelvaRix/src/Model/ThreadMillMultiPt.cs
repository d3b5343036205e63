/*
 * Builds a multi-point thread mill record from an XML assembly. It fills diameters, pitch,
 * lengths, thread angles, hand, material, coolant and flutes, mostly from the NG part, with pitch
 * and text values from the assembly. Some properties share one source field. A failed conversion
 * sends control to the catch, which marks XMLStatus as Error and logs. Properties assigned earlier
 * keep their values.
 */
using System;
using VelvaRix.XML;
using static VelvaRix.Model.Enums;

namespace VelvaRix.Model
{
    public class ThreadMillMultiPt : CWTool
    {
        public ThreadMillMultiPt() { }

        public ThreadMillMultiPt(AssemblyFromXML asm)
        {
           
            try
            {
                ToolId            = asm.GetPartNGValue("UNr", true, false);
                Dia               = Convert.ToSingle(asm.GetPartNGValue("DMC", true, false));
                MinHoleDia        = Convert.ToSingle(asm.GetPartNGValue("CWidth", true, false));
                // Pitch is read at assembly level from "p", not from a part. Like the other
                // numbers, it uses culture-dependent parsing.
                Pitch             = Convert.ToSingle(asm.GetToolAssemblyValue("p", true, false));
                OverallLen        = Convert.ToSingle(asm.GetPartNGValue("Length", true, false));
                // IneffLen is not read from the XML; this constructor always sets it to 0.
                IneffLen          = 0;
                EffectiveLength   = Convert.ToSingle(asm.GetPartNGValue("CLength", true, false));
                // Both angles come from the NG part: ThreadPitchAngle from CArc and ThreadAngle
                // from CMainArc.
                ThreadPitchAngle  = Convert.ToSingle(asm.GetPartNGValue("CArc", true, false));
                ThreadAngle       = Convert.ToSingle(asm.GetPartNGValue("CMainArc", true, false));
                // Protrusion here is read from the cutting part's ZInfluence.
                Protrusion        = Convert.ToSingle(asm.GetPartCutValue("ZInfluence", true, false)); 
                // ShankDia reads the same DMC field as Dia, so the two values match.
                ShankDia          = Convert.ToSingle(asm.GetPartNGValue("DMC", true, false));
                // ShoulderLen reads the same CLength as EffectiveLength, so the two values match.
                ShoulderLen       = Convert.ToSingle(asm.GetPartNGValue("CLength", true, false));
                Comment           = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
                HandOfCut         = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense", true, false));
                // The material lookup passes false as the first flag, unlike the true used for
                // most reads in this constructor.
                TmcId             = GetMaterial(asm.GetPartCutValue("Sort", false, false));
                
                // Vendor is a fixed "None" rather than a value from the XML.
                Vendor           = "None";
                Description       = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);

                CoolantType       = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false, false));
                // The flute count is converted last. If Teeth is not a whole number such as "4",
                // the catch runs after every other property has already been filled.
                NumberOfFlutes    = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true, false));
            }
            catch (Exception ee)
            {
                XMLStatus = XMLStatus.Error;
                ErrorDesc = "Thread MP XML data error: " + ee.Message;
                MessageAndLog.Logger("Thread MP XML data error: " + ee);
            }
        }

        public virtual int Id { get; set; }
        public virtual int On { get; set; }

        public virtual string ToolId { get; set; }
        public virtual float Dia { get; set; }
        public virtual float MinHoleDia { get; set; }
        public virtual float Pitch { get; set; }
        public virtual float OverallLen { get; set; }
        public virtual float IneffLen { get; set; }
        public virtual float EffectiveLength { get; set; }
        public virtual float ThreadPitchAngle { get; set; }
        public virtual float ThreadAngle { get; set; }
        public virtual string HandOfCut { get; set; }
        public virtual int? NumberOfFlutes { get; set; }
        public virtual string TmcId { get; set; }
        public virtual string Comment { get; set; }
        public virtual float Protrusion { get; set; }
        public virtual float ShankDia { get; set; }
        public virtual float ShoulderLen { get; set; }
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
