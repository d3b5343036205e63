
namespace VelvaRix.Model
{
    /// <summary>
    /// Prepares the opBasic container to be saved to the CWDB.
    /// </summary>
    public class MtToolCribDesc : CWCrib
    {

        public MtToolCribDesc()
        {

        }


        /// <summary>
        /// Id here does not set the base CwID.
        /// </summary>
        public virtual int Id { get; set; }
        private string _name;

        /// <summary>
        /// Keeps the base CwName equal to Name for reporting.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; CwName = Name; }
        }
        public virtual int TotalStns { get; set; }
        public virtual int Units { get; set; }
        public virtual bool? ToolAssembly { get; set; }
    }
}
