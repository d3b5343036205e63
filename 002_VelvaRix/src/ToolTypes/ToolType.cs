/*
 * Plain record linking a tool type's database and XML identifiers, enum value, mill/turn kind and
 * name.
 */
using static VelvaRix.Model.Enums;

namespace VelvaRix.ToolTypes
{
    public class ToolType
    {
        public int CwID;
        public string XmlID;
        public Model.Enums.ToolType Type;
        public TypeMillTurn MillTurnType;
        public string Name;
    }
}
