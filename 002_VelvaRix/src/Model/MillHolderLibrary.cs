/*
 * Reads a milling holder from an assembly XML into a holder record for the CW holder library. The
 * XML constructor pulls the number, description, DIN specification and dimensions. The holder type
 * and the top diameter both come from the connection named in the description, such as "SK 40" or
 * "HSK-63". Any failure is caught and marks the holder with XMLStatus Error and an error text
 * instead of throwing, so callers must check XMLStatus before trusting the values.
 */
using System;
using System.Text.RegularExpressions;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    /// <summary>
    /// Holder loaded directly from the Machine Holder XML, the base is all the holders stored in the CW Holder library.
    /// This is required to update the properties in the CWDB.
    /// </summary>
    public class MillHolderLibrary : CWHolder
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MillHolderLibrary()
        {

        }

        /// <summary>
        /// Constructor, reading the holder data from the AssemblyFromXML.
        /// </summary>
        public MillHolderLibrary(AssemblyFromXML asm)
        {
            // Properties are assigned in order, so after an exception the ones set before it keep
            // their values and the rest stay at their defaults.
            try
            {
                HolderNumber = asm.GetPartHoldValue("UNr");
                Description = asm.GetPartHoldValue("Descript");
                HolderType = GetHoldType(asm.GetPartHoldValue("Descript"));
                HolderSpecification = asm.GetPartHoldValue("DINNorm", false);
                TopDiameter = GetTopDia(asm.GetPartHoldValue("Descript"));
                // A non-numeric DMC, ZInfluence or ZConflict value throws here and lands in the
                // catch below.
                BottomDiameter = Convert.ToDouble(asm.GetPartHoldValue("DMC"));
                OverallLength = Convert.ToDouble(asm.GetPartHoldValue("ZInfluence"));
                BottomLength = Convert.ToDouble(asm.GetPartHoldValue("ZConflict"));
            }
            catch (Exception e)
            {
                XMLStatus = Enums.XMLStatus.Error;
                ErrorDesc = "Holder XML data error: " + e.Message;
                MessageAndLog.Logger("Holder XML data error: ", e);
            }
        }

        /// <summary>
        /// Gets the holder top diameter from the connection type found in the description.
        /// </summary>
        private double GetTopDia(string keyword)
        {
            // A description that is null or shorter than four characters reaches the throw at the
            // end instead of a default, and the constructor's catch records it as an XML error.
            if (keyword != null && keyword.Length >= 4)
            {
                // Finds a connection such as "SK 40" or "BT-30"; separators are removed before the
                // lookup, so "SK 40" becomes "SK40" and gives 63.55. HSKA connections take the HSK
                // diameters, and the lookup ignores case as the matching does.
                Regex patt = new Regex((@"\b(HSKA|HSK|SK|BT)[\s_\-~:;/]\d{2,3}" + "|" + @"\b(HSKA|HSK|SK|BT)\d{2,3}"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Regex pattRpl = new Regex(@"[\s_\-~:;/]");
                MatchCollection matches = patt.Matches(keyword);
                // Only the first match counts, so a description naming two connections takes the
                // earlier one.
                if (matches.Count > 0)
                {
                    switch (pattRpl.Replace(matches[0].Value, "").ToUpper().Replace("HSKA", "HSK"))
                    {
                        case "SK30": return 50;
                        case "SK40": return 63.55;
                        case "SK50": return 97.5;
                        case "SK60": return 155;
                        case "BT30": return 46;
                        case "BT40": return 63;
                        case "BT50": return 100;
                        case "HSK25": return 25;
                        case "HSK32": return 32;
                        case "HSK40": return 40;
                        case "HSK50": return 50;
                        case "HSK63": return 63;
                        case "HSK100": return 100;
                        // A known prefix with an unlisted size, e.g. "BT35" or "HSK80", falls back
                        // to 63, the same as a description with no connection at all.
                        default: return 63;
                    }
                }
                else
                    return 63;
            }
            throw new Exception("Holder top diameter not recognized.");
        }
        
        /// <summary>
        /// Returns the matched connection with separators removed but letter case and "HSKA" kept,
        /// so "hsk 63" gives "hsk63", unlike the upper-cased key GetTopDia uses. A short or null
        /// description gives an empty string instead of throwing, and no match gives "Unknown".
        /// </summary>
        private string GetHoldType(string keyword)
        {
            if (keyword != null && keyword.Length >= 4)
            {
                // The \b anchor requires the connection to start a word, so "XSK40" does not match
                // while "(SK40" does.
                Regex patt = new Regex((@"\b(HSKA|HSK|SK|BT)[\s_\-~:;/]\d{2,3}" + "|" + @"\b(HSKA|HSK|SK|BT)\d{2,3}"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Regex pattRpl = new Regex(@"[\s_\-~:;/]");
                MatchCollection matches = patt.Matches(keyword);
                if (matches.Count > 0)
                {
                    return pattRpl.Replace(matches[0].Value, "");
                }
                else
                    return "Unknown";
            }
            return "";
        }

        /// <summary>
        /// Looks only at the first four characters, case-sensitive and with no separator handling,
        /// so "SK 40" or "sk40" gives the default 63; null or shorter input throws.
        /// </summary>
        private double GetTopDia2(string keyword)
        {
            if (keyword != null && keyword.Length >= 4)
            {
                switch (keyword.Substring(0, 4))
                {
                    case "SK30": return 50;
                    case "SK40": return 63.55;
                    case "SK50": return 97.5;
                    case "BT30": return 46;
                    case "BT40": return 63;
                    case "BT50": return 100;
                    default: return 63;
                }
            }
            throw new Exception("Holder top diameter not recognized.");
        }


        /// <summary>
        /// HolderShape, UserDefinedHolder, Comment, CoordinateSystem, ComponentName, RotationAxis
        /// and Vendor are not set by the XML constructor.
        /// </summary>
        public virtual int Id { get; set; }
        public virtual string HolderNumber { get; set; }
        public virtual string HolderShape { get; set; }
        public virtual string HolderType { get; set; }
        public virtual string HolderSpecification { get; set; }
        public virtual double TopDiameter { get; set; }
        public virtual double BottomDiameter { get; set; }
        public virtual double OverallLength { get; set; }
        public virtual double BottomLength { get; set; }
        public virtual string UserDefinedHolder { get; set; }
        public virtual string Comment { get; set; }
        public virtual string CoordinateSystem { get; set; }
        public virtual string ComponentName { get; set; }
        public virtual int? RotationAxis { get; set; }
        public virtual string Vendor { get; set; }
        public virtual string Description { get; set; }
    }
}
