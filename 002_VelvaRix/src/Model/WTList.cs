using System.Collections.Generic;
using VelvaRix.ToolTypes;

namespace VelvaRix.Model
{
    /// <summary>
    /// This is the main reseource for all the required tools found in a single list or from a machine.
    /// </summary>
    public class WTList
    {
        public Enums.CribType CribType;
        public Enums.ListType ListType;
        public Enums.ListStatus ListStatus;
        public string ErrorDesc;
        public string Name;
        public int? Number;
        public List<AsseTypeMillTurn> AsseList = new List<AsseTypeMillTurn>();
        public CWCrib CwCrib = new CWCrib();
    }
}
