// Part of the stand-in for the outside licence library LomaCons.InstallKey (see
// ClientSideValidator.cs): the values its validator hands back.
using System;
using System.Collections.Generic;

namespace LomaCons.InstallKey.Common
{
    public enum EnumValidateResult
    {
        Success,
        NotValid,
        Revoked,
        UsagesExceed
    }

    public enum EnumInvalidateUsageResult
    {
        Successfull,
        KeyNotValid,
        KeyNotFound
    }

    public enum EnumIsTrialMethodology
    {
        /// <summary>
        /// The trial end is compared with the system clock.
        /// </summary>
        UseAlways,
        offlineSystemTime
    }

    /// <summary>
    /// One value that identifies this installation, such as the processor or a vault id.
    /// </summary>
    [Serializable()]
    public class InstallIdentifier
    {
        public InstallIdentifier(string name, string value)
        {
            Name = name;
            Value = value ?? "";
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }
}

namespace LomaCons.InstallKey.ClientSide
{
    [Serializable()]
    public class SuretyProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// What a surety grants: full version or trial, the trial end, the usage count and named
    /// properties. Empty when no surety holds.
    /// </summary>
    [Serializable()]
    public class SuretyContent
    {
        public bool IsTrial { get; set; }
        public DateTime TrialExpires { get; set; }
        public bool IsFullVersion { get; set; }
        public int UsageCount { get; set; }
        public List<SuretyProperty> Properties { get; set; } = new List<SuretyProperty>();
    }
}
