using System;

namespace VelvaRix.Model
{
    /// <summary>
    /// Prepares the crib container to be saved to the CWDB.
    /// </summary>
    public class CWCrib : Attribute
    {

        /// <summary>
        /// Crib ID in the CWDB.
        /// </summary>
        public virtual int CwID { get; set; }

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

        /// <summary>
        /// CWCrib Title
        /// </summary>
        public virtual string CwName { get; set; }
    }
}
