/*
 * Holds the name, value and dataType attributes of one DataField element, as read by XMLFile.
 */
namespace VelvaRix.XML
{
    public class DataField
    {
        public string Name;
        public string Value;
        public string DataType;

        public DataField(string name, string value, string dataType)
        {
            Name = name;
            Value = value;
            DataType = dataType;
        }
    }
}
