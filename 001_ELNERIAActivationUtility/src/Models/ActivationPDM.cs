using EdmLib;
using LomaCons.InstallKey.ClientSide;
using LomaCons.InstallKey.Common;
using ELNERIA.ActivationUtility.Exceptions;
using System;

namespace ELNERIA.ActivationUtility.Models
{
    /// <summary>
    /// Klasa aktywacji dla PDM
    /// </summary>
    [Serializable()]
    public class ActivationPdm : ActivationBase
    {
        EdmLib.EdmVault5 _vault;
        /// <summary>
        /// Parent window handle for the PDM login dialog.
        /// </summary>
        IntPtr _parenthWnd; // Uchwyt z PDM dla systemu aktywacji

        #region Constructors

        public ActivationPdm() : base() { }

        public ActivationPdm(string keysetName, string password, string factor, string validationCode, IntPtr parenthWnd, string servername) : base(keysetName, password, factor, validationCode) 
        {
            // A new vault object that is not logged in yet; IsConnectedToPdm performs the login.
            _vault = (EdmVault5)new EdmVault5();  //COMVault = {AE784C6C-0155-11D3-B24B-0000F879F93B}
            _parenthWnd = parenthWnd;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shows the vault selector in the view.
        /// </summary>
        public override string IsVaultActivation
        {
            get { return "Visible"; }
        }

        /// <summary>
        /// Czy poｱｳczony z bazｱ danych PDM
        /// </summary>
        /// <param name="servername">Nazwa serwera PDM</param>
        /// <param name="parenthWnd">Uchwyt do okna</param>
        /// <returns></returns>
        public bool IsConnectedToPdm(string servername, IntPtr parenthWnd)
        {
            // Any COM error is reported as not connected. ToInt32 throws OverflowException for a
            // handle beyond 32 bits, and that also ends as false.
            bool t;
            try
            {
                _vault.Name = servername;

                // Sprawdza czy juｼ nie jest zalogowany
                t = _vault.IsLoggedIn;

                if (!t)
                {
                    // Logowanie
                    _vault.LoginAuto(servername, parenthWnd.ToInt32());
                    t = _vault.IsLoggedIn;
                }
            }
            catch { t = false; }

            return t;
        }

        #endregion

        #region Methods

        #region IActivation

        public override DateTime? CheckIsActive()
        {
            // The vault must already be named and logged in, because VaultIDIdentifier captures
            // _vault.Name when the finders are set.
            _cv = new LomaCons.InstallKey.ClientSide.ClientSideValidator(_keysetName, _password, _factor, _validationCode);

            SetIdentifierFinders();
            SetSuretyStorage();

            if (!_cv.IsValidated)
            {
                throw new System.Exception(ELNERIA.ActivationUtility.Languages.Lang.ThereIsNoLicenceFor + " " + _keysetName + ".");
            }
            else if (_cv.LocalSuretyContent.IsTrial)
            {
                // Trial expiry is judged against the local system clock.
                if (IsTrialExpired(EnumIsTrialMethodology.offlineSystemTime))
                {
                    throw new TrialExpiredException(ELNERIA.ActivationUtility.Languages.Lang.DemoLicence + "\"" + _keysetName + "\"" + ELNERIA.ActivationUtility.Languages.Lang.Expired + ".");

                }
                else
                {
                    return _cv.LocalSuretyContent.TrialExpires;
                }
            }
            else
            {
                return null;
            }
        }

        public override DateTime? CheckIsActiveOnline()
        {
            _cv = new LomaCons.InstallKey.ClientSide.ClientSideValidator(_keysetName, _password, _factor, _validationCode);

            SetIdentifierFinders();
            SetSuretyStorage();
            bool isValidated = _cv.IsValidated;
            var sc = _cv.LocalSuretyContent;

            if (!_cv.IsValidated)
            {
                throw new System.Exception(ELNERIA.ActivationUtility.Languages.Lang.ThereIsNoLicenceFor + " " + _keysetName + ".");
            }
            else if (_cv.LocalSuretyContent.IsTrial)
            {
                // The online path checks the expiry date at hour 0 through CheckExpiration.
                if (!this.CheckExpiration(_cv.LocalSuretyContent.TrialExpires.Year, _cv.LocalSuretyContent.TrialExpires.Month, _cv.LocalSuretyContent.TrialExpires.Day, 0))
                {
                    throw new TrialExpiredException(ELNERIA.ActivationUtility.Languages.Lang.DemoLicence + "\"" + _keysetName + "\"" + ELNERIA.ActivationUtility.Languages.Lang.Expired + ".");

                }
            }

            // Only this path sets _IsTrial.
            if (_cv.LocalSuretyContent.IsTrial)
            {
                _IsTrial = true;
                return _cv.LocalSuretyContent.TrialExpires;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Requires _cv and a logged-in vault for ProductVersion and Name.
        /// </summary>
        public override void AddPropertyBagValues()
        {
            base.AddPropertyBagValues();
            _cv.PropertyBag.Add("Application", "ECad");
            _cv.PropertyBag.Add("Version", ((int)_vault.ProductVersion).ToString());
            _cv.PropertyBag.Add("Revision", _vault.ProductPatchLevel.ToString());
            System.Version v = this.GetType().Assembly.GetName().Version;
            // The base method already added ApplicationVersion, so Add would throw; the indexer
            // overwrites it with this assembly's version.
            _cv.PropertyBag["ApplicationVersion"] = v.ToString();
            _cv.PropertyBag.Add("VaultName", _vault.Name);
        }

        public override void SetIdentifierFinders()
        {
            _cv.IdentifierFinders.Clear();

            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.ProcessorFinder());
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.BiosFinder());
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.HardDiskFinder());
            // Captures the vault name now; selecting another vault needs a new model or new
            // finders.
            _cv.IdentifierFinders.Add(new VaultIDIdentifier(_vault.Name));
        }

        public override void SetSuretyStorage()
        {
            // The surety lives in the vault, not in a file.
            _cv.SuretyStorage = new SuretyPDMStorage(_keysetName, _vault);
        }

        /// <summary>
        /// Reports a local file path even though storage is in the vault.
        /// </summary>
        public override string GetSuretyStoragePath()
        {
            return @"C:\Program Files\ELNERIA\Licencje\" + _keysetName + ".xml";
        }

        public override ClientSideValidator GetClientSideValidator()
        {
            return _cv;
        }

        public override string GetKeySetName()
        {
            return _keysetName;
        }

        #endregion

        /// <summary>
        /// Informuje po 14 dniach wykorzystania dodatku, że licencja został nieaktwna
        /// </summary>
        public void UnitializeActivation()
        {
            // Resets the validator's local activation state.
            _cv.UnitializeReset();
        }

        #endregion
    }
}
