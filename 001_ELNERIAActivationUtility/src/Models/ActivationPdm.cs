/*
 * Checks whether a PDM licence keyset is validated on this machine, using the InstallKey
 * ClientSideValidator held in the shared _cv field. Each check builds a new validator from the
 * keyset credentials. It then sets the identifier finders and surety storage before reading
 * IsValidated, so later reads of _cv see that new instance. A missing licence throws a general
 * exception and an expired trial throws TrialExpiredException. A trial still running returns its
 * expiry date, and a full licence returns null.
 */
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
    public partial class ActivationPdm : ActivationBase
    {
        #region Properties

        /// <summary>
        /// The string "Visible" is handed to bound views, through LicenseViewModel, so the
        /// vault-related controls are shown for PDM activation.
        /// </summary>
        public override string IsVaultActivation
        {
            get { return "Visible"; }
        }

        #endregion

        #region Methods

        #region IActivation

        public override DateTime? CheckIsActive()
        {
            // The vault must already be named and logged in, because VaultIDIdentifier captures
            // Pdm.VaultName when the finders are set.
            _cv = new LomaCons.InstallKey.ClientSide.ClientSideValidator(_keysetName, _password, _factor, _validationCode);

            SetIdentifierFinders();
            SetSuretyStorage();

            if (!_cv.IsValidated)
            {
                throw new System.Exception(ELNERIA.ActivationUtility.Languages.Lang.ThereIsNoLicenceFor + " " + _keysetName + ".");
            }
            else if (_cv.LocalSuretyContent.IsTrial)
            {
                // Trial expiry is judged with the offlineSystemTime methodology, against the local
                // clock rather than a server.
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

        /// <summary>
        /// Unlike CheckIsActive, trial expiry here is decided by CheckExpiration on the trial date.
        /// A live trial also sets _IsTrial before its date is returned.
        /// </summary>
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
                // Only the year, month and day of TrialExpires are passed, so the time of day is
                // dropped. A false result leads to TrialExpiredException.
                if (!this.CheckExpiration(_cv.LocalSuretyContent.TrialExpires.Year, _cv.LocalSuretyContent.TrialExpires.Month, _cv.LocalSuretyContent.TrialExpires.Day, 0))
                {
                    throw new TrialExpiredException(ELNERIA.ActivationUtility.Languages.Lang.DemoLicence + "\"" + _keysetName + "\"" + ELNERIA.ActivationUtility.Languages.Lang.Expired + ".");

                }
            }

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

        public override string GetSuretyStoragePath()
        {
            // The path is fixed under Program Files and named after the keyset. For example, the
            // default keyset "sedi" gives ...\ELNERIA\Licencje\sedi.xml.
            return @"C:\Program Files\ELNERIA\Licencje\" + _keysetName + ".xml";
        }

        public override ClientSideValidator GetClientSideValidator()
        {
            // Returns the validator left by the last check as it is. In this class _cv is only
            // assigned by the two check methods.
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
            // Needs a prior CheckIsActive or CheckIsActiveOnline call, because only those assign
            // _cv here.
            _cv.UnitializeReset();
        }

        #endregion
    }
}
