/*
 * Builds a tap tool record from an assembly XML for saving to the database. The XML constructor
 * fills thread size and pitch, lengths, diameters, coolant, hand and material through the
 * AssemblyFromXML getters and the CWTool helpers. Everything sits in one try block, so a missing
 * or bad value marks the tap with XMLStatus Error and an error text instead of throwing.
 * Rolling-tap fields, feeds and speeds are left at their defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    public class NTaps : CWTool
    {
        public NTaps()
        {

        }
        public NTaps(AssemblyFromXML asm)
        {
            try
            {
                ToolId = asm.GetPartNGValue("UNr");
                // Every tap built here gets ThreadType "MC".
                ThreadType = "MC";
                // Joins the raw texts, e.g. DMC "10" and p "1.5" give "10x1.5", while
                // ThreadDiameter and ThreadPitch below hold the parsed numbers.
                DiameterPitch = asm.GetPartNGValue("DMC") + "x" + asm.GetToolAssemblyValue("p");
                ThreadDiameter = Convert.ToSingle(asm.GetPartNGValue("DMC"));
                ThreadPitch = Convert.ToSingle(asm.GetToolAssemblyValue("p"));
                DrillDiameterCuttingTapTool = Convert.ToSingle(asm.GetPartNGValue("DMNose"));
                IneffectiveLength = Convert.ToSingle(asm.GetPartNGValue("ZNose"));
                TapLength = Convert.ToSingle(asm.GetPartNGValue("Length"));
                Protrusion = Convert.ToSingle(asm.GetPartNGValue("ZInfluence"));
                // The Kd2 range is fixed at 0 to 1000 for every tap built here.
                Kd2RangeLower = 0;
                Kd2RangeUpper = 1000;
                EffectiveCutLength = Convert.ToSingle(asm.GetPartNGValue("CLength"));
                // TapLength and ShankLength both read "Length", ShoulderDia reuses "DMC", and
                // ShoulderLen reuses "CLength", so these pairs always match.
                ShankLength = Convert.ToSingle(asm.GetPartNGValue("Length"));
                ShankDia = Convert.ToSingle(asm.GetPartNGValue("NeckDia"));
                ShoulderDia = Convert.ToSingle(asm.GetPartNGValue("DMC"));
                ShoulderLen = Convert.ToSingle(asm.GetPartNGValue("CLength"));
                // CWTool.GetCoolant maps the name to a code, and an unlisted name gives 1.
                CoolantType = GetCoolant(asm.GetToolAssemblyValue("CoolentTypeName", false));
                // Uses AssemblyFromXML's GetHandOfCut, not the CWTool helper of the same name.
                HandOfCut = asm.GetHandOfCut(asm.GetToolAssemblyValue("Sense"));
                // Sort text starting with "HSS" or "hss" gives "HSS" and anything else "Carbide";
                // a null value throws and is caught below.
                TmcId = GetMaterial(asm.GetPartCutValue("Sort"));
                Comment = asm.GetToolAssemblyValue("Descript");
                // We need to take the description from ToolAssembly
                Description = asm.GetToolAssemblyValue("ConfiguredDescription");

            }
            catch (Exception e)
            {
                // Properties assigned before the failing line keep their values.
                XMLStatus = Enums.XMLStatus.Error;
                ErrorDesc = "Tap data error: " + e.Message;
                // Only the message text is logged here, whereas MillHolderLibrary passes the
                // exception itself to Logger.
                MessageAndLog.Logger("Tap XML error: " + e.Message);
            }
        }


        public virtual int Id { get; set; }
        public virtual bool? On { get; set; }
        public virtual string ThreadType { get; set; }
        public virtual string DiameterPitch { get; set; }
        public virtual float ThreadDiameter { get; set; }
        public virtual float ThreadPitch { get; set; }
        public virtual float DrillDiameterCuttingTapTool { get; set; }
        public virtual float DrillDiameterRollingTapTool { get; set; }
        public virtual float IneffectiveLength { get; set; }
        public virtual float TapLength { get; set; }
        public virtual string HandOfCut { get; set; }
        public virtual string TmcId { get; set; }
        public virtual string Comment { get; set; }
        public virtual string CommentRoll { get; set; }
        public virtual float Protrusion { get; set; }
        public virtual float ShankDia { get; set; }
        public virtual float Kd2RangeLower { get; set; }
        public virtual float Kd2RangeUpper { get; set; }
        public virtual int StockGroupId { get; set; }
        public virtual float ShoulderLen { get; set; }
        public virtual float? EffectiveCutLength { get; set; }
        public virtual string NodeDesc { get; set; }
        public virtual int? CoolantType { get; set; }
        public virtual float SpindleSpeed { get; set; }
        public virtual float ZFeedrate { get; set; }
        public virtual int DiameterOffset { get; set; }
        public virtual int LengthOffset { get; set; }
        public virtual float XyFeedrate { get; set; }
        public virtual float LeadinFeedrate { get; set; }
        public virtual float LeadoutFeedrate { get; set; }
        public virtual int? SpindleAttribute { get; set; }
        public virtual float? SurfaceFeed { get; set; }
        public virtual float? FeedPerRev { get; set; }
        public virtual bool? IsSurfaceFeedConstant { get; set; }
        public virtual int? ShankType { get; set; }
        public virtual float? ShankLength { get; set; }
        public virtual float? ShoulderDia { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
        public virtual string VendorRoll { get; set; }
        public virtual string DescriptionRoll { get; set; }
        public virtual string ToolId { get; set; }
        public virtual string ToolIdRoll { get; set; }
    }
}
