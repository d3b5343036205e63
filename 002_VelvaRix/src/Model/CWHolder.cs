using System;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    /// <summary>
    /// Contains all information about the Holder.
    /// </summary>
    public abstract class CWHolder : Attribute
    {
        /// <summary>
        /// Sets the HolderType
        /// </summary>
        public virtual Enums.TypeMillTurn ToolType { get; set; }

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
        }
}
