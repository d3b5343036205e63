using System;

namespace ELNERIA.ActivationUtility.Exceptions
{
    /// <summary>
    /// A registry value that identifies this installation is missing.
    /// </summary>
    [Serializable()]
    public class RegistryKeyNotFounException : Exception
    {
        public RegistryKeyNotFounException(string message) : base(message) { }
    }
}
