/*
 * Abstract base for tools read from an assembly XML. It holds the tool type, the read status and
 * the error text, plus helpers that turn XML text into the hand-of-cut, coolant and material
 * values the tool records store.
 */
using System;
using VelvaRix.XML;

namespace VelvaRix.Model 
{
    /// <summary>
    /// Contains all information about specific tool.
    /// </summary>
    public abstract class CWTool : Attribute
    {
        public virtual Enums.ToolType ToolType { get; set; }

        /// <summary>
        /// Tool list XML Status
        /// </summary>
        public virtual Enums.XMLStatus XMLStatus { get; set; }

        /// <summary>
        /// CWCribDesc Error Description.
        /// </summary>
        public virtual string ErrorDesc { get; set; }

        /// <summary>
        /// Assembly data read from the XML.
        /// </summary>
        public virtual AssemblyFromXML xml { get; set; }

        public virtual string GetHandOfCut(string input)
        {
            // Only "2" gives right hand; any other value, including null, gives "Left Hand".
            if (input == "2") return "Right Hand";
            return "Left Hand";
        }

        public virtual int GetCoolant(string input)
        {
            // Unlisted strings fall to 1, the same code as "4 Flood 1", and both "-" and "2 On"
            // give 0.
            switch (input)
            {
                case "-": return 0;
                case "1 Air": return 4;
                case "2 On": return 0;
                case "3 Mist": return 2;
                case "4 Flood 1": return 1;
                case "On internal": return 3;
                default: return 1;
            }
        }

        public virtual string GetMaterial(string input)
        {
            // Only the first three characters are checked, and only "HSS" or "hss" match, so "Hss"
            // gives "Carbide"; null input throws.
            if (input.Length >= 3)
            {
                if (input.Substring(0, 3) == "HSS" || input.Substring(0, 3) == "hss") return "HSS";
                else return "Carbide";
            }
            else return "Carbide";
        }
    }
}
