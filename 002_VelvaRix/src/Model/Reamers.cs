/*
 * Builds a reamer record from an assembly read from XML. It copies geometry, material, coolant and
 * text values into properties, reading them from the NG part, the cutting part or the whole
 * assembly. Numbers arrive as strings and pass through Convert, so an unparsable value throws. The
 * catch then marks XMLStatus as Error and stores the message. Properties set before the failure
 * keep their values; the rest stay at their defaults.
 */
using System;
using VelvaRix.XML;
using static VelvaRix.Model.Enums;

namespace VelvaRix.Model
{
    public class Reamers : CWTool
    {
        public Reamers() { }

        public Reamers(AssemblyFromXML asm)
        {
            try
            {
                NonInsRemId      = asm.GetPartNGValue("UNr", true, false);
                // Convert.ToSingle follows the current culture, so "12.5" and "12,5" parse
                // differently on different locales. A null string gives 0.
                MinCutDia        = Convert.ToSingle(asm.GetPartNGValue("CWidth", true, false));
                MaxCutDia        = Convert.ToSingle(asm.GetPartNGValue("DMC", true, false));
                EffAxlLen        = Convert.ToSingle(asm.GetPartNGValue("CLength", true, false));
                OverallLen       = Convert.ToSingle(asm.GetPartNGValue("Length", true, false));
                // IneffectiveLength and CoreDia are not read from the XML; the constructor always
                // sets them to 0.
                IneffectiveLength= 0;
                CoreDia          = 0;
                Protrusion       = Convert.ToSingle(asm.GetPartNGValue("ZInfluence", true, false)); 
                // ShankDia comes from the cutting part's NeckDia, while the other diameters come
                // from the NG part.
                ShankDia         = Convert.ToSingle(asm.GetPartCutValue("NeckDia", true, false));
                // ShoulderLen reads the same CLength value as EffAxlLen, so the two come out
                // equal.
                ShoulderLen      = Convert.ToSingle(asm.GetPartNGValue("CLength", true, false));
           
                CoolantType      = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false,false));

                HandOfCut        = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense",true,false));
                TmcId            = GetMaterial(asm.GetPartCutValue("Sort", true, false));
               
                // Convert.ToInt32 needs a whole-number string: "4" gives 4, but "4.0" throws
                // FormatException and ends in the catch, leaving Comment and Description unset.
                NoOfFlutes       = Convert.ToInt32(asm.GetToolAssemblyValue("Teeth", true, false));
                Comment          = asm.GetToolAssemblyValue("Descript", true, false);
                Description      = asm.GetToolAssemblyValue("ConfiguredDescription", true, false);
            }
            catch (Exception ee)
            {
                XMLStatus = XMLStatus.Error;
                ErrorDesc = "Reamer data error: " + ee.Message;
                MessageAndLog.Logger("Reamer XML error: " + ee.Message);
            }
        }

        /// <summary>
        /// Every property is virtual, which NHibernate needs to build proxies when the class is
        /// mapped.
        /// </summary>
        public virtual int Id { get; set; }
        public virtual int On { get; set; }

        public virtual string NonInsRemId { get; set; }
        public virtual float MinCutDia { get; set; }
        public virtual float MaxCutDia { get; set; }
        public virtual float EffAxlLen { get; set; }
        public virtual float OverallLen { get; set; }
        public virtual string HandOfCut { get; set; }
        public virtual float IneffectiveLength { get; set; }
        public virtual string TmcId { get; set; }
        public virtual float CoreDia { get; set; }
        public virtual string Comment { get; set; }
        public virtual float Protrusion { get; set; }
        public virtual float ShankDia { get; set; }
        public virtual float ShoulderLen { get; set; }
        public virtual int? CoolantType { get; set; }
        public virtual float SpindleSpeed { get; set; }
        public virtual float ZFeedrate { get; set; }
        public virtual int DiameterOffset { get; set; }
        public virtual int LengthOffset { get; set; }
        public virtual float? SurfaceFeed { get; set; }
        public virtual float? FeedPerRev { get; set; }
        public virtual int IsSurfaceFeedConstant { get; set; }
        public virtual int NoOfFlutes { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }

    }
}
