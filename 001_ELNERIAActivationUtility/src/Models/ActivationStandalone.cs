/*
 * Checks a machine-bound licence for a standalone installation. The surety is stored as an XML
 * file under Program Files, and the machine is identified by processor, BIOS, hard disk and MAC
 * address finders. CheckIsActive and CheckIsActiveOnline each replace the shared _cv validator
 * with a new one built from the keyset credentials, then attach finders and storage before reading
 * IsValidated. Both give the same results: no licence throws, an expired trial throws
 * TrialExpiredException, a trial still running returns its expiry date and a full licence returns
 * null. IsFullVersion reads whatever validator the last check left in _cv.
 */
using System;
using System.Runtime.InteropServices;
using LomaCons.InstallKey.ClientSide;

namespace ELNERIA.ActivationUtility.Models
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ActivationStandalone : ActivationBase
    {
        public ActivationStandalone() : base() { }

        public ActivationStandalone(string keysetName, string password, string factor, string validationCode, IntPtr handle)
            : base(keysetName, password, factor, validationCode)
        { }

        #region Properties

        /// <summary>
        /// "Collapsed" hides the vault controls in bound views, because standalone activation has
        /// no vault.
        /// </summary>
        public override string IsVaultActivation
        {
            get { return "Collapsed"; }
        }

        public bool IsFullVersion
        {
            // Reads the validator from the last check. After the parameterless constructor _cv is
            // unset until a check runs.
            get { return _cv.LocalSuretyContent.IsFullVersion; }
        }

        #endregion

        #region Methods

        #region IActivation

        public override DateTime? CheckIsActive()
        {
            // The keyset comes from KeysetName, so a keyset name set before the check is the one
            // validated.
            _cv = new LomaCons.InstallKey.ClientSide.ClientSideValidator(KeysetName, _password, _factor, _validationCode);

            SetIdentifierFinders();
            SetSuretyStorage();
           

            if (!_cv.IsValidated)
            {
                throw new System.Exception(ELNERIA.ActivationUtility.Languages.Lang.ThereIsNoLicenceFor + " " + KeysetName + ".");
            }
            else if (_cv.LocalSuretyContent.IsTrial)
            {
                // Uses the library's offlineSystemTime methodology, which compares the trial
                // against the local clock.
                if (_cv.IsTrialExpired(LomaCons.InstallKey.Common.EnumIsTrialMethodology.offlineSystemTime))
                {
                    throw new ELNERIA.ActivationUtility.Exceptions.TrialExpiredException(ELNERIA.ActivationUtility.Languages.Lang.DemoLicence + "\"" + _keysetName + "\"" + ELNERIA.ActivationUtility.Languages.Lang.Expired + ".");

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

        /// <summary>
        /// Differs from CheckIsActive only in the trial test, which uses CheckExpiration on the
        /// trial date, and in marking the object as a trial.
        /// </summary>
        public override DateTime? CheckIsActiveOnline()
        {
            _cv = new LomaCons.InstallKey.ClientSide.ClientSideValidator(KeysetName, _password, _factor, _validationCode);

            SetIdentifierFinders();
            SetSuretyStorage();
            bool isValidated = _cv.IsValidated;
            var sc = _cv.LocalSuretyContent;

            if (!_cv.IsValidated)
            {
                throw new System.Exception(ELNERIA.ActivationUtility.Languages.Lang.ThereIsNoLicenceFor + " " + KeysetName + ".");
            }
            else if (_cv.LocalSuretyContent.IsTrial)
            {
                if (!this.CheckExpiration(_cv.LocalSuretyContent.TrialExpires.Year, _cv.LocalSuretyContent.TrialExpires.Month, _cv.LocalSuretyContent.TrialExpires.Day, 0))
                {
                    throw new ELNERIA.ActivationUtility.Exceptions.TrialExpiredException(ELNERIA.ActivationUtility.Languages.Lang.DemoLicence + "\"" + _keysetName + "\"" + ELNERIA.ActivationUtility.Languages.Lang.Expired + ".");

                }
            }

            if (_cv.LocalSuretyContent.IsTrial)
            {
                // _IsTrial is set only on this path. CheckIsActive leaves it as it was.
                _IsTrial = true;
                return _cv.LocalSuretyContent.TrialExpires;
            }
            else
            {
                return null;
            }

            
        }

        public override void AddPropertyBagValues()
        {
            base.AddPropertyBagValues();
        }

        /// <summary>
        /// The list is cleared first, so repeated calls on the same validator, such as from
        /// GetClientSideValidator, don't add the four finders twice.
        /// </summary>
        public override void SetIdentifierFinders()
        {
            _cv.IdentifierFinders.Clear();
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.ProcessorFinder());
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.BiosFinder());
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.HardDiskFinder());
            _cv.IdentifierFinders.Add(new LomaCons.InstallKey.ClientSide.MacAddressFinder());
        }

        public override void SetSuretyStorage()
        {
            // This path must match GetSuretyStoragePath, and both build it from KeysetName. For
            // example, keyset "sedi" gives ...\ELNERIA\Licencje\sedi.xml.
            _cv.SuretyStorage = new LomaCons.InstallKey.ClientSide.FileSuretyStorage(@"C:\Program Files\ELNERIA\Licencje\" + KeysetName + ".xml");
        }

        public override string GetSuretyStoragePath()
        {
            return @"C:\Program Files\ELNERIA\Licencje\" + KeysetName + ".xml";
        }

        /// <summary>
        /// Finders and storage are attached again before returning. The storage path therefore
        /// follows the current KeysetName, but the validator still carries the keyset it was built
        /// with.
        /// </summary>
        public override ClientSideValidator GetClientSideValidator()
        {
            SetIdentifierFinders();
            SetSuretyStorage();
            return _cv;
        }

        public override string GetKeySetName()
        {
            return _keysetName;
        }

        #endregion

        #endregion
    }
}
