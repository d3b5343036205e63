/*
 * Drives the licence window for both standalone and PDM activation. It lists the PDM vaults, loads
 * a licence XML file into LicenseData and rebuilds the activation model from it for the selected
 * vault. It then turns the model's validation state into the status, activation count, trial and
 * colour strings the view binds to. _model is replaced when a licence is loaded and on Revalidate,
 * and later reads always use the current one. KeysetName, the SelectedVault setter and
 * IsConnectedToPDM cast _model to ActivationPdm, so they only work while it is one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using EdmLib;
using LomaCons.InstallKey.ClientSide;
using ELNERIA.ActivationUtility.Models;
using ELNERIA.SEDILib;
using System.Xml;
using Microsoft.Win32;
using System.Windows.Input;
using ELNERIA.ActivationUtility.Controls;

namespace ELNERIA.ActivationUtility.ViewModels
{
    /// <summary>
    /// ViewModel dla Aktywacji PDM i Standalone
    /// </summary>
    public class LicenseViewModel: ViewModel
    {
        #region Fields

        /// <summary>
        /// Replaced by a new EdmVault5 in VaultsList, so a vault passed to the SolidWorks
        /// constructor is overwritten once the vault list is loaded.
        /// </summary>
        private IEdmVault5 _vault;
        /// <summary>
        /// This handle is passed to the PDM connection checks and to every ActivationPdm built
        /// here.
        /// </summary>
        private IntPtr _handle;
        private string _selectedVault;
        private Models.IActivation _model; // Model klasy aktywacji
        /// <summary>
        /// Set from the parsed licence XML. It is null until a file loads, and Revalidate and the
        /// SelectedVault setter depend on it.
        /// </summary>
        private LicenseData _licenceData;
        private string _status;
        private string _noActivations;
        private string _trialText;
        private string _trialVisibility;
        private string _key;
        private string _licencePath;
        private bool _showLogin;
        ICommand _openLicenceCommand;
        ICommand _loginCommand;
        ICommand _validateCommand;
        ICommand _unValidateCommand;
        private string _statusColor; 

        #endregion

        #region Constructors

        /// <summary>
        /// Builds a standalone model and shows placeholder status texts. Vaults and SelectedVault
        /// are left unset.
        /// </summary>
        public LicenseViewModel(string keysetName, string password, string factor, string validationCode, IntPtr handle)
        {
            _model = new Models.ActivationStandalone(keysetName, password, factor, validationCode, handle);
            Status = "Nieznany";
            NoActivations = "Nieznana";
            TrialVisibility = "Visible";
        }

        /// <summary>
        /// Fills Vaults from the PDM client and throws when no vault is registered, so no window
        /// opens without a vault to activate.
        /// </summary>
        public LicenseViewModel(IntPtr handle)
        {
            _model = new Models.ActivationPdm();
            _handle = handle;

            Vaults = new ObservableCollection<string>();
            VaultsList();

            if (Vaults.Count() == 0)
            {
                throw new System.Exception("Brak zainstalowanych przechowalni.");
            }
           
            TrialVisibility = "Collapsed";
            Key = "";
        }

        /// <summary>
        /// Konstruktor dla SolidWorks
        /// </summary>
        /// <param name="keysetName"></param>
        /// <param name="password"></param>
        /// <param name="factor"></param>
        /// <param name="validationCode"></param>
        /// <param name="handle"></param>
        public LicenseViewModel(string keysetName, string password, string factor, string validationCode, IntPtr handle, EdmLib.EdmVault5 vault)
        {
            _vault = vault;
            // SelectedVault is still null at this point, so the model is built without a vault.
            _model = new Models.ActivationPdm(keysetName, password, factor, validationCode, handle, SelectedVault);
            // Goes through the setter, so the connection check and status refresh run here.
            // Because _licenceData is still null, no rebuild happens.
            SelectedVault = _vault.Name;
            _handle = handle;

            Vaults = new ObservableCollection<string>();
            VaultsList();

            if (Vaults.Count() == 0)
            {
                throw new System.Exception("Brak zainstalowanych przechowalni.");
            }

            TrialVisibility = "Collapsed";
            Key = "";
        }

        #endregion

        #region Properties

        public ObservableCollection<string> Vaults { get; set; }

        public IntPtr Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public Models.IActivation Model
        {
            get { return _model; }
        }

        public LicenseData LicenceData
        {
            get { return _licenceData; }
            set
            {
                if (_licenceData != value)
                {
                    _licenceData = value;
                    NotifyPropertyChanged("LicenceData");
                }
            }
        }

        public string KeysetName
        {
            // Throws InvalidCastException when _model is an ActivationStandalone.
            get { return ((ActivationPdm)_model).KeysetName; }
        }

        public string SelectedVault
        {
            get { return _selectedVault; }
            set
            {
                // Only a real change runs the connection check, so reselecting the same vault does
                // nothing.
                if (_selectedVault != value)
                {
                    _selectedVault = value;

                    // Czy istnieje polｱczenie z PDm
                    bool isConnectedToPdm = ((ActivationPdm)_model).IsConnectedToPdm(_selectedVault, _handle);
                    // A rebuild needs both loaded licence data and a live connection.
                    if (_licenceData != null && isConnectedToPdm)
                    {
                        Revalidate();
                    }
                    // Without a connection the status is blanked and the login prompt is shown
                    // instead.
                    RefreshStatus(!isConnectedToPdm);
                    ShowLogin = !isConnectedToPdm;
                    NotifyPropertyChanged("SelectedVault");
                    // IsConnectedToPDM is only announced on success. On failure the view keeps its
                    // last value.
                    if (isConnectedToPdm)
                    {
                        this.NotifyPropertyChanged("IsConnectedToPDM");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new model from the loaded licence for the current vault, attaching storage
        /// before finders. _licenceData must be set, or this throws NullReferenceException.
        /// </summary>
        public void Revalidate()
        {
            _model = new Models.ActivationPdm(_licenceData.KeysetName, _licenceData.Password, _licenceData.Factor, _licenceData.ValidationCode, _handle, SelectedVault);
            _model.SetSuretyStorage();
            _model.SetIdentifierFinders();
        }

        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                NotifyPropertyChanged("Status");
            }
        }

        public string NoActivations
        {
            get { return _noActivations; }
            set
            {
                _noActivations = value;
                NotifyPropertyChanged("NoActivations");
            }
        }

        public string TrialText
        {
            get { return _trialText; }
            set
            {
                _trialText = value;
                NotifyPropertyChanged("TrialText");
            }
        }

        public string TrialVisibility
        {
            get { return _trialVisibility; }
            set
            {
                _trialVisibility = value;
                NotifyPropertyChanged("TrialVisibility");
            }
        }

        /// <summary>
        /// Klucz aktywacyjny
        /// </summary>
        public string Key
        {
            get { return _key; }
            set
            {
                _key = value;
                NotifyPropertyChanged("Key");
            }
        }

        public string LicencePath
        {
            get { return _licencePath; }
            set
            {
                _licencePath = value;
                NotifyPropertyChanged("LicencePath");
                // ActivationShow is derived from the path, so its notification is raised together
                // with the path's.
                NotifyPropertyChanged("ActivationShow");
            }
        }

        public bool ActivationShow
        {
            // Becomes true once the path is not null, empty or whitespace.
            get { return !string.IsNullOrWhiteSpace(_licencePath); }
        }

        public bool IsConnectedToPDM
        {
            get
            {
                bool t;
                // With no vault selected, no connection check is made and the result is false.
                if(_selectedVault == null)
                {
                    t = false;
                    
                }
                else
                {
                    // Each read queries the connection again through the model.
                    t = ((ActivationPdm)_model).IsConnectedToPdm(_selectedVault, _handle);               
                }
                return t;
            }
        }

        public bool ShowLogin
        {
            get { return _showLogin; }
            set
            {
                if (_showLogin != value)
                {
                    _showLogin = value;
                    NotifyPropertyChanged("ShowLogin");
                }
            }
        }

        public string IsVaultActivation
        {
            // Passes through the model's visibility string. No notification is raised when _model
            // is replaced.
            get { return _model.IsVaultActivation; }
        }

        #endregion

        #region Commands

        public ICommand OpenLicenceCommand
        {
            get
            {
                if (_openLicenceCommand == null)
                {
                    _openLicenceCommand = new OpenLicenceCommand(this);
                }
                return _openLicenceCommand;
            }
        }

        public ICommand LoginCommand
        {
            get
            {
                if (_loginCommand == null)
                {
                    _loginCommand = new LoginCommand(this);
                }
                return _loginCommand;
            }
        }

        public ICommand ValidateCommand
        {
            get
            {
                if (_validateCommand == null)
                {
                    _validateCommand = new ValidateCommand(this);
                }
                return _validateCommand;
            }
        }

        public ICommand UnValidateCommand
        {
            get
            {
                if (_unValidateCommand == null)
                {
                    _unValidateCommand = new UnValidateCommand(this);
                }
                return _unValidateCommand;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lista połączeń (Przechowy) na serwerze PDM
        /// </summary>
        public List<string> VaultsList()
        {
            // Each vault view's name is appended to Vaults, which must already exist. Both
            // constructors that call this create it first.
            List<string> list = new List<string>();
            // This new vault object is used here only to enumerate the registered vault views.
            _vault = new EdmVault5();  //COMVault = {AE784C6C-0155-11D3-B24B-0000F879F93B}
            Array viewArray = null;
            ((IEdmVault8)_vault).GetVaultViews(out viewArray, false);

            foreach (EdmViewInfo v in viewArray)
            {
                this.Vaults.Add(v.mbsVaultName);
            }
            return list;
        }

        /// <summary>
        /// The order matters: LicenceData is set first because the new model is built from it. Any
        /// failure, whether an unreadable file, bad XML or a deserialization error, is shown in a
        /// message box and returned as false. _licencePath keeps the new path either way.
        /// </summary>
        public bool ParseLicenceFile(string licencePath)
        {
            _licencePath = licencePath;

            XmlDocument doc = new XmlDocument();
            // A null resolver stops Load from fetching external DTDs or entities.
            doc.XmlResolver = null;
            try
            {
                doc.Load(_licencePath);

                this.LicenceData = XmlSerialization.FromXML<LicenseData>(doc.OuterXml);

                _model = new Models.ActivationPdm(_licenceData.KeysetName, _licenceData.Password, _licenceData.Factor, _licenceData.ValidationCode, _handle, SelectedVault);
                _model.SetSuretyStorage();
                _model.SetIdentifierFinders();
                if (!string.IsNullOrWhiteSpace(_selectedVault))
                {
                    ((ActivationPdm)_model).IsConnectedToPdm(_selectedVault, _handle);
                }

                // Even with clear set to false, the status is blanked if no vault is selected.
                RefreshStatus(false);
                NotifyPropertyChanged("KeysetName");

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// A cancelled dialog leaves FileName empty. LicencePath then becomes empty, ActivationShow
        /// turns false and nothing is parsed.
        /// </summary>
        public void OpenFile()
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "XML Files|*.xml";
            ofd.ShowDialog();
            this.LicencePath = ofd.FileName;

            if (!string.IsNullOrWhiteSpace(this.LicencePath))
            {
                ParseLicenceFile(this.LicencePath);
            }
        }

        public string StatusColor
        {
            get { return _statusColor; }
            set
            {
                _statusColor = value;
                NotifyPropertyChanged("StatusColor");
            }
        }

        /// <summary>
        /// Odświeża wartość Status
        /// </summary>
        /// <param name="clear">True jeżeli ma wyczyścić</param>
        public void RefreshStatus(bool clear)
        {
            // Called with clear set, or with no vault selected, this blanks every text and uses
            // Black.
            if (clear || string.IsNullOrWhiteSpace(SelectedVault))
            {
                Status = "";
                NoActivations = "";
                StatusColor = "Black";
                TrialText = "";

                return;
            }

            if (_model != null)
            {
                // Any exception while reading the model falls back to the unknown texts in Black.
                try
                {
                    // The possible outcomes are these. A full licence gives Green and hides the
                    // trial date. A trial still running gives Orange and shows TrialExpires as a
                    // short date. An expired trial gives Red and also shows that date. An
                    // unvalidated licence gives Red.
                    if (_model.IsValidated)
                    {
                        SuretyContent content = _model.LocalSuretyContent;
                        NoActivations = content.UsageCount.ToString();

                        if (content.IsTrial)
                        {
                            // This cast means a standalone model throws here and ends in the catch
                            // branch with the unknown texts.
                            if (((ActivationPdm)_model).IsTrialExpired(LomaCons.InstallKey.Common.EnumIsTrialMethodology.offlineSystemTime))
                            {
                                Status = "Licencja na dodatek wygasła";
                                StatusColor = "Red";
                            }
                            else
                            {
                                Status = "Licencja na okres próbny";
                                StatusColor = "Orange";
                            }
                            TrialText = content.TrialExpires.ToShortDateString();
                            TrialVisibility = "Visible";
                        }
                        else
                        {
                            Status = "Dodatek aktywny";
                            NoActivations = content.UsageCount.ToString();
                            TrialText = "";
                            TrialVisibility = "Collapsed";
                            StatusColor = "Green";
                        }
                    }
                    else
                    {
                        Status = "Dodatek nieaktywny";
                        // TrialVisibility is left as it was on this path.
                        NoActivations = "Nieznana";
                        StatusColor = "Red";
                        TrialText = "";
                    }
                }
                catch
                {
                    Status = "Nieznany";
                    NoActivations = "Nieznana";
                    StatusColor = "Black";
                    TrialText = "";
                }
            }
        }

        #endregion
    }
}
