using System.ComponentModel.DataAnnotations;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    /// <summary>
    /// This is a generic Content to the Crib, it is required for the NHibernate to be able
    /// to construct the subclasses from the ToolAssembly class.
    /// </summary>
    public class CWCribContent
    {
        /// <summary>
        /// Shared by crib content subclasses so NHibernate can build them from a common base; AsmId
        /// links the row to its tool assembly.
        /// </summary>
        public virtual int AsmId { get; set; }

        /// <summary>
        /// Crib type.
        /// </summary>
        public virtual Enums.CribType CribType { get; set; }

        /// <summary>
        /// Tool list XML Status
        /// </summary>
        public virtual Enums.XMLStatus XMLStatus { get; set; }

        /// <summary>
        /// Crib status in relation to the CWDB.
        /// </summary>
        public virtual Enums.CribStatus Status { get; set; }

        /// <summary>
        /// CWCribDesc Error Description.
        /// </summary>
        public virtual string ErrorDesc { get; set; }
    }
}
