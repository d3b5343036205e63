/*
 * Specialises the activation base for a vault: it holds a Pdm session logged into the named vault
 * and binds the licence to it. The surety storage lives inside the vault. The identifier finders
 * combine machine hardware, the vault ID and the OS version. The property bag sent to the server
 * describes the application and the vault. The vault login must succeed before SetSuretyStorage,
 * SetIdentifierFinders or AddPropertyBagValues can read the vault's name and data.
 */
using EdmLib;
using LomaCons.InstallKey.ClientSide;
using LomaCons.InstallKey.Common;
using Microsoft.Win32;
using ELNERIA.ActivationUtility.Properties;
using ELNERIA.SEDILib;
using ELNERIA.SEDILib.Pdm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ELNERIA.ActivationUtility.Models
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Serializable()]
    public partial class ActivationPdm : ActivationBase
    {
        public Pdm Pdm { get; set; }

        /// <summary>
        /// Window handle kept for the later logins in IsConnectedToPdm and AddPropertyBagValues.
        /// </summary>
        private IntPtr _handle;

        public ActivationPdm()
        {
            Pdm = new Pdm();
        }

        public ActivationPdm(string keysetName, string password, string factor, string validationCode, IntPtr handle, string vault) : base(keysetName, password, factor, validationCode)
        {
            _handle = handle;
            Pdm = new Pdm();
            // Login failures are swallowed so construction still succeeds, and IsConnectedToPdm
            // can try again later.
            try
            {
                Pdm.Login(vault, handle);
            }
            catch
            {
                // ignored
            }
        }

        public bool IsPropertyActivated(string propertyName)
        {
            // Reads the locally stored surety content. Only the exact value "Yes" counts, and a
            // missing property returns false.
            var sp = _cv.LocalSuretyContent.Properties.Where(p => p.Name == propertyName.ToString()).FirstOrDefault();
            return sp != null && sp.Value == "Yes";
        }

        /// <summary>
        /// The vault argument is ignored, and the call goes to the parameterless overload.
        /// </summary>
        public override DateTime? CheckIsActive(IEdmVault5 vault) { return CheckIsActive(); }

        public bool IsConnectedToPdm(string vault, IntPtr handle)
        {
            _handle = handle;
            // A different vault name gets a fresh session instead of the old login. The same name
            // reuses the session and logs in again.
            if (Pdm.VaultName != vault) { Pdm = new Pdm(); }
            try { return Pdm.Login(vault, _handle); }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Bład w połączeniu z przechowalnią.\nPopraw nazwę przechowalni, lub sprawdź połączenie z bazą danych.");
                return false;
            }
        }

        /// <summary>
        /// The vault-specific values are added only after a successful reconnect. Otherwise the bag
        /// holds just the base values. Requires _cv and a logged-in vault for ProductVersion and Name.
        /// </summary>
        public override void AddPropertyBagValues()
        {
            base.AddPropertyBagValues();
            if (!IsConnectedToPdm(Pdm.Vault.Name, _handle)) { return; }
            _cv.PropertyBag.Add("Application", "ECad");
            _cv.PropertyBag.Add("Version", ((int)Pdm.Vault.ProductVersion).ToString());
            _cv.PropertyBag.Add("Revision", Pdm.Vault.ProductPatchLevel.ToString());
            System.Version v = this.GetType().Assembly.GetName().Version;
            // Uses the indexer rather than Add, so an existing ApplicationVersion entry is
            // replaced.
            _cv.PropertyBag["ApplicationVersion"] = v.ToString();
            _cv.PropertyBag.Add("VaultName", Pdm.Vault.Name);
            int major = 0; int minor = 0;
            Pdm.Vault.GetVersion(ref major, ref minor);
            // These go through AddPropertyBagValue into _initalPropertyBag, which Validate sends
            // with the key, not into _cv.PropertyBag.
            AddPropertyBagValue(InstallKeyPropertyBagKey.PdmVersion.ToString(), minor.ToString() + "." + major.ToString());
            // Reads DbID from the current user's registry entry for this vault and casts it to int
            // before formatting.
            AddPropertyBagValue(InstallKeyPropertyBagKey.PdmDbId.ToString(), ((int)Tools.GetRegistryKey(Microsoft.Win32.RegistryHive.CurrentUser, "SOFTWARE\\SolidWorks\\Applications\\PDMWorks Enterprise\\Vaults\\" + Pdm.VaultName, "DbID")).ToString());
            AddPropertyBagValue(InstallKeyPropertyBagKey.VaultName.ToString(), Pdm.VaultName);
        }

        /// <summary>
        /// The licence is bound to the processor, the BIOS, the hard disk, the vault ID and to the
        /// major, minor and build numbers of the OS version.
        /// </summary>
        public override void SetIdentifierFinders()
        {
            // Clearing first keeps repeated calls from adding the same finders twice.
            _cv.IdentifierFinders.Clear();

            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.ProcessorFinder());
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.BiosFinder());
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.HardDiskFinder());
            _cv.IdentifierFinders.Add(new VaultIDIdentifier(Pdm.VaultName));


            // The OS major, minor and build numbers form a single identifier value.
            List<object> test = new List<object>();
            test.Add(Environment.OSVersion.Version.Major);
            test.Add(Environment.OSVersion.Version.Minor);
            test.Add(Environment.OSVersion.Version.Build);
            _cv.IdentifierFinders.Add(new AssemblyInfoValueIdentifier(AssemblyInfoIdentifierValue.OSVersion, test));
        }

        public override void SetSuretyStorage()
        {
            // Built from the keyset name and the current vault object, so the vault must be logged
            // in first.
            _cv.SuretyStorage = new SuretyPDMStorage(_keysetName, Pdm.Vault);
        }

    }
}
