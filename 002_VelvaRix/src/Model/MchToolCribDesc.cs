/*
 * Machine crib descriptor whose setters keep the base CWCrib fields in step. Setting Id also sets
 * CribID and CwID, and setting Name also sets CwName, so code reading the base fields, such as
 * ListReport, sees the same values. The XML constructor fixes one unit, 40 stations and
 * tool-assembly mode.
 */
using System.ComponentModel.DataAnnotations;
using VelvaRix.XML;

namespace VelvaRix.Model
{
    /// <summary>
    /// Prepares the tool crib container to be saved to the CWDB.
    /// </summary>
    public class MchToolCribDesc : CWCrib
    {
        public MchToolCribDesc()
        {

        }

        public MchToolCribDesc(CribFromXML xmlCrib)
        {
            Name = xmlCrib.CribName;
            Units = 1;
            TotalStns = 40;
            ToolAssembly = true;
        }

        private int _Id;
        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; CribID = _Id; CwID = _Id; }
        }
        private string _name;

        public virtual string Name
        {
            get { return _name; }
            set { _name = value; CwName = Name; }
        }
        public virtual int CribID { get; set; }
        public virtual int TotalStns { get; set; }
        public virtual int Units { get; set; }
        public virtual bool? ToolAssembly { get; set; }
    }
}
