using System.ComponentModel.DataAnnotations;

namespace VelvaRix.Model
{
    /// <summary>
    /// It allows to represent the DB Version.
    /// </summary>
    public class TechDbVerInfoTable
    {
        /// <summary>
        /// Holds the version text read from the database.
        /// </summary>
        public virtual string Version { get; set; }
    }
}
