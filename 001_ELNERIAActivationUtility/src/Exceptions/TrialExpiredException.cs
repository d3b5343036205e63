using System;

namespace ELNERIA.ActivationUtility.Exceptions
{
    /// <summary>
    /// The trial licence has expired.
    /// </summary>
    [Serializable()]
    public class TrialExpiredException : Exception
    {
        public TrialExpiredException(string message) : base(message) { }
    }
}
