using System.IO;
using System.Xml.Serialization;

namespace ELNERIA.SEDILib
{
    public static class XmlSerialization
    {
        /// <summary>
        /// Reads an object of type T from its XML text; malformed XML throws.
        /// </summary>
        public static T FromXML<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
