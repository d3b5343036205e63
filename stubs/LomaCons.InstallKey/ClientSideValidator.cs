// Stand-in for the outside licence library LomaCons.InstallKey, which no registry serves. It
// keeps the client side for real: a stored surety is read through the surety storage and checked
// against this keyset and against the identifiers that the finders read from this machine now,
// and a key's form is checked offline. The licence server cannot be had: here it always refuses,
// answering every key as not valid, and it has issued no surety, so no key, stored file or
// setting makes a licence valid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using LomaCons.InstallKey.Common;

namespace LomaCons.InstallKey.ClientSide
{
    public interface IIdentifierFinder
    {
        string Name { get; }
        IList<InstallIdentifier> GetIdentifiers();
    }

    public interface ISuretyStorage
    {
        void Initialize(string keysetName);
        void PersistSurety(string surety);
        string RestoreSurety();
    }

    [Serializable()]
    public class ClientSideValidator
    {
        /// <summary>
        /// A key is five groups of five capital letters or digits, joined by dashes.
        /// </summary>
        private static readonly Regex _keyForm = new Regex(@"^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$");

        private readonly string _keysetName;
        private string _serviceAddress;

        public ClientSideValidator(string keysetName, string password, string factor, string validationCode)
        {
            _keysetName = keysetName;
        }

        public IList<IIdentifierFinder> IdentifierFinders { get; } = new List<IIdentifierFinder>();

        public ISuretyStorage SuretyStorage { get; set; }

        /// <summary>
        /// Values sent to the licence server with a request.
        /// </summary>
        public Dictionary<string, string> PropertyBag { get; set; } = new Dictionary<string, string>();

        public void SetServiceAddress(string address)
        {
            _serviceAddress = address;
        }

        /// <summary>
        /// True only for a stored surety of this keyset, for this machine, issued by the licence
        /// server. A finder that cannot read its values throws to the caller.
        /// </summary>
        public bool IsValidated
        {
            get { return ReadValidSurety() != null; }
        }

        /// <summary>
        /// The content of the valid stored surety; empty when there is none.
        /// </summary>
        public SuretyContent LocalSuretyContent
        {
            get { return ReadValidSurety() ?? new SuretyContent(); }
        }

        /// <summary>
        /// Without a valid surety there is no running trial, so it counts as expired.
        /// </summary>
        public bool IsTrialExpired(EnumIsTrialMethodology methodology)
        {
            SuretyContent content = ReadValidSurety();
            if (content == null)
            {
                return true;
            }
            return content.IsTrial && content.TrialExpires < DateTime.Now;
        }

        public bool DoesKeyMatchKeyset(string key)
        {
            return key != null && _keyForm.IsMatch(key.Trim());
        }

        public EnumValidateResult ValidateAgainstServer(string key)
        {
            return LicenceServer.Validate(_serviceAddress, _keysetName, key, null);
        }

        public EnumValidateResult ValidateAgainstServer(string key, IDictionary<string, object> propertyBag)
        {
            return LicenceServer.Validate(_serviceAddress, _keysetName, key, propertyBag);
        }

        public EnumInvalidateUsageResult InvalidateUsageAgainstServer()
        {
            return LicenceServer.Invalidate(_serviceAddress, _keysetName);
        }

        /// <summary>
        /// Forgets the local activation: the stored surety is emptied.
        /// </summary>
        public void UnitializeReset()
        {
            SuretyStorage?.PersistSurety("");
        }

        /// <summary>
        /// A surety is an XML document: its keyset, the identifiers it was issued for, what it
        /// grants, and the server's signature.
        /// </summary>
        private SuretyContent ReadValidSurety()
        {
            string text = SuretyStorage?.RestoreSurety();
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            XElement surety;
            try
            {
                surety = XElement.Parse(text);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            if ((string)surety.Attribute("keyset") != _keysetName)
            {
                return null;
            }
            var stored = surety.Elements("Identifier").Select(x => (string)x.Attribute("name") + "=" + (string)x.Attribute("value"));
            var current = IdentifierFinders.SelectMany(x => x.GetIdentifiers()).Select(x => x.Name + "=" + x.Value);
            if (!stored.SequenceEqual(current) || !LicenceServer.Issued(surety))
            {
                return null;
            }
            XElement content = surety.Element("Content");
            return new SuretyContent
            {
                IsTrial = (bool?)content?.Attribute("isTrial") ?? false,
                TrialExpires = (DateTime?)content?.Attribute("trialExpires") ?? DateTime.MinValue,
                IsFullVersion = (bool?)content?.Attribute("isFullVersion") ?? false,
                UsageCount = (int?)content?.Attribute("usageCount") ?? 0,
                Properties = content?.Elements("Property").Select(x => new SuretyProperty { Name = (string)x.Attribute("name"), Value = (string)x.Attribute("value") }).ToList() ?? new List<SuretyProperty>()
            };
        }
    }

    /// <summary>
    /// The licence server, which cannot be reached here: it accepts no key, deactivates none, and
    /// has signed no surety.
    /// </summary>
    internal static class LicenceServer
    {
        public static EnumValidateResult Validate(string address, string keysetName, string key, IDictionary<string, object> propertyBag)
        {
            return EnumValidateResult.NotValid;
        }

        public static EnumInvalidateUsageResult Invalidate(string address, string keysetName)
        {
            return EnumInvalidateUsageResult.KeyNotValid;
        }

        public static bool Issued(XElement surety)
        {
            return false;
        }
    }
}
