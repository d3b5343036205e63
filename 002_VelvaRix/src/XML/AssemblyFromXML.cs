/*
 * Holds one ToolAssembly element's DataFields, split by section, and gives checked lookups into
 * them. XMLFile fills the four lists. Each Get...Value method filters one section by field name
 * and passes the matches to XMLBase.GetValidateResult, which returns the value or throws with this
 * assembly's ID in the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static VelvaRix.Model.Enums;

namespace VelvaRix.XML
{
    public class AssemblyFromXML : XMLBase
    {
        public string ID;
        public string Type;
        public List<DataField> _toolAssembly = new List<DataField>();
        public List<DataField> PartNG = new List<DataField>();
        public List<DataField> PartCut = new List<DataField>();
        public List<DataField> PartHold = new List<DataField>();
        public List<DataField> ToolAssembly
        {
            get { return _toolAssembly;}
            set
            {
                _toolAssembly = value;
                // Setting ToolAssembly also sets ID from its field named ID. First throws when
                // there is no such field, so an assembly without an ID fails to load. Writing
                // _toolAssembly directly skips this step.
                ID = _toolAssembly.Where(x => x.Name == "ID").Select(x =>x.Value).First();
            }
        }

        /// <summary>
        /// XMLFile sets this when reading the assembly failed, and puts the exception message in
        /// ErrorDesc.
        /// </summary>
        public XMLStatus Status;
        public string ErrorDesc;

        public AssemblyFromXML(string id, string type)
        {
            ID = id;
            Type = type;
        }

        public AssemblyFromXML()
        {
        }

        public string GetPartNGValue(string name, bool requested = true, bool notZero = false)
        {
            var result = PartNG.Where(x => x.Name == name).ToList();
            return  GetValidateResult(result, "PartNG", name, requested, notZero, ID);
        }

        public string GetToolAssemblyValue(string name, bool requested = true, bool notZero = false)
        {
            var result = ToolAssembly.Where(x => x.Name == name).ToList();
            return GetValidateResult(result, "ToolAssembly", name, requested, notZero, ID);
        }

        public string GetPartCutValue(string name, bool requested = true, bool notZero = false)
        {
            var result = PartCut.Where(x => x.Name == name).ToList();
            return GetValidateResult(result, "PartCut", name, requested, notZero, ID);

        }

        public string GetPartHoldValue(string name, bool requested = true, bool notZero = false)
        {
            var result = PartHold.Where(x => x.Name == name).ToList();
            return GetValidateResult(result, "PartHold", name, requested, notZero, ID);
        }

        /// <summary>
        /// Maps the hand-of-cut code: "2" gives Right Hand, "1" gives Left Hand, and anything else,
        /// null included, gives Unknown.
        /// </summary>
        public string GetHandOfCut(string v)
        {
            if (v == "2")
            {
                return "Right Hand";
            }
            else if (v == "1")
            {
                return "Left Hand";
            }
            else
            {
                return "Unknown";
            }
        }
    }
}
