/*
 * Holds the four keyset credentials and an activation key, and serialises them as XML under a
 * License root with one element per property. XmlSerializer needs the public parameterless
 * constructor to rebuild it.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ELNERIA.ActivationUtility.Models
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [XmlRoot("License")]
    public class LicenseData
    {
        /// <summary>
        /// Plain backing fields: the properties read and write them with no checks, so null or
        /// empty values pass through unchanged.
        /// </summary>
        string _keysetName;
        string _password;
        string _factor;
        string _validationCode;

        string _key;

        public LicenseData()
        {

        }

        [XmlElement("KeysetName")]
        public string KeysetName { get { return _keysetName; } set { _keysetName = value; } }

        [XmlElement("Password")]
        public string Password { get { return _password; } set { _password = value; } }

        [XmlElement("Factor")]
        public string Factor { get { return _factor; } set { _factor = value; } }

        [XmlElement("ValidationCode")]
        public string ValidationCode { get { return _validationCode; } set { _validationCode = value; } }

        [XmlElement("Key")]
        public string Key { get { return _key; } set { _key = value; } }

    }
}
