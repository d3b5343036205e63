/*
 * Wraps a client-side licence validator (_cv) for keyset-based activation. The constructor or
 * Initiate builds the validator from the keyset credentials, points it at the service address and
 * empties its identifier finders, so a subclass must add finders and a surety storage before
 * Validate will contact the server. Validate and InValidate report server results to the user in
 * message boxes, while ValidateTask and InValidateTask run the server calls on a worker thread and
 * return the raw result. Once any extra key/value pair is added with AddPropertyBagValue, every
 * later validation sends those pairs. Expiry checks compare a date with a time read from the Date
 * header of web responses.
 */
using LomaCons.InstallKey.ClientSide;
using LomaCons.InstallKey.Common;
using ELNERIA.ActivationUtility.Languages;
using ELNERIA.ActivationUtility.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNERIA.ActivationUtility.Models
{
    public abstract partial class ActivationBase : IActivation
    {

        #region " *** private fields *** "
        /// <summary>
        /// Both the constructor and Initiate use this address, so every validator this class
        /// creates talks to this one endpoint.
        /// </summary>
        protected const string _serverAddress = "https://activation.vendor.example:4433/WS/Validator.svc";
        #endregion

        /// <summary>
        /// Stays null until AddPropertyBagValue first runs, and null selects the server overload
        /// that takes no bag.
        /// </summary>
        private IDictionary<string, object> _initalPropertyBag;


        /// <summary>
        /// Forwards to the current validator, so after Initiate it returns the new validator's
        /// list, which starts empty.
        /// </summary>
        public IList<IIdentifierFinder> IdentifierFinders { get { return _cv.IdentifierFinders; } }

        public ISuretyStorage SuretyStorage
        {
            get { return _cv.SuretyStorage; }
            set { _cv.SuretyStorage = value; }
        }

        /// <summary>
        /// The bag is created even when key or value is null, and from then on validations use the
        /// bag overload. A null key or value is not stored, and an existing key is overwritten:
        /// adding "A"="1" then "A"="2" leaves one entry with value "2".
        /// </summary>
        public void AddPropertyBagValue(string key, string value)
        {
            if (_initalPropertyBag == null) { _initalPropertyBag = new Dictionary<string, object>(); }
            if (key != null && value != null)
            {
                if (!_initalPropertyBag.ContainsKey(key)) { _initalPropertyBag.Add(key, value); }
                else { _initalPropertyBag[key] = value; }
            }
        }

        public virtual string IsVaultActivation => "Visible";

        /// <summary>
        /// A missing registry entry is shown to the user and reported as not validated, so the
        /// exception does not reach the caller.
        /// </summary>
        public bool IsValidated
        {
            get
            {
                try
                {
                    return _cv.IsValidated;
                }
                catch (Exceptions.RegistryKeyNotFounException ex)
                {

                    MessageBox.Show(Lang.NoRegistryEntry + "\n" + ex.Message + "\n" + Lang.ActivationNotPossible);
                    return false;
                }

            }
        }

        public bool IsTrialExpired(EnumIsTrialMethodology methodology)
        {
            return _cv.IsTrialExpired(methodology);
        }

        /// <summary>
        /// Clearing the finders means no identifiers are used until a subclass adds them, and
        /// Validate refuses to run while the list is empty.
        /// </summary>
        public ActivationBase(string keysetName, string password, string factor, string validationCode)
        {
            _keysetName = keysetName;
            _password = password;
            _factor = factor;
            _validationCode = validationCode;
            _cv = new ClientSideValidator(keysetName, password, factor, validationCode);
            _cv.SetServiceAddress(_serverAddress);
            _cv.IdentifierFinders.Clear();
        }

        /// <summary>
        /// Replaces the validator, so finders and surety storage set on the previous one are lost
        /// and must be set again. _initalPropertyBag is kept.
        /// </summary>
        public void Initiate(string keysetName, string password, string factor, string validationCode)
        {
            _keysetName = keysetName;
            _password = password;
            _factor = factor;
            _validationCode = validationCode;
            _cv = new ClientSideValidator(keysetName, password, factor, validationCode);
            _cv.SetServiceAddress(_serverAddress);
            _cv.IdentifierFinders.Clear();
        }

        public virtual void Validate(string key)
        {
            var avail = _cv.IsValidated;
            // Checked locally before any server call, so a key that does not fit this keyset never
            // reaches the service.
            if (!_cv.DoesKeyMatchKeyset(key))
            {
                MessageBox.Show(Lang.EnteredKeyNotValid, Lang.KeyValidationError, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }


            // Requires a surety storage and at least one identifier finder; otherwise an exception
            // is thrown and no server call is made.
            if (_cv.SuretyStorage != null && _cv.IdentifierFinders.Count > 0)
            {
                EnumValidateResult result;
                if (_initalPropertyBag != null) { result = _cv.ValidateAgainstServer(key, _initalPropertyBag); }
                else { result = _cv.ValidateAgainstServer(key); }
                switch (result)
                {
                    case EnumValidateResult.Success:
                        System.Windows.Forms.MessageBox.Show(Lang.KeyIsValidAndHasBeenAccepted, Lang.KeyValidationCorrect, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case EnumValidateResult.NotValid:
                        System.Windows.Forms.MessageBox.Show(Lang.EnteredKeyIsNotValid, Lang.KeyValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case EnumValidateResult.Revoked:
                        System.Windows.Forms.MessageBox.Show(Lang.KeyHasBeenRevokedAndIsNoLongerValid, Lang.KeyValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case EnumValidateResult.UsagesExceed:
                        System.Windows.Forms.MessageBox.Show(Lang.KeyUsageExceed, Lang.KeyValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    // Any other result raises NotImplementedException carrying the result name.
                    default:
                        throw new NotImplementedException(result.ToString());
                }
            }
            else { throw new System.Exception(Lang.SuertyStorageOrIdentifiersNotSet); }
        }

        /// <summary>
        /// Skips the IsValidated check and the dialogs of InValidate. The caller gets the raw
        /// result and must observe any exception through the task.
        /// </summary>
        public Task<EnumInvalidateUsageResult> InValidateTask()
        {
            return Task.Factory.StartNew(() => _cv.InvalidateUsageAgainstServer());
        }

        /// <summary>
        /// Skips the key-format and storage checks of Validate. The lambda reads _initalPropertyBag
        /// when the task runs, not when it is created.
        /// </summary>
        public Task<EnumValidateResult> ValidateTask(string key)
        {
            return Task<EnumValidateResult>.Factory.StartNew(() =>
            {
                EnumValidateResult result;
                if (_initalPropertyBag != null) { result = _cv.ValidateAgainstServer(key, _initalPropertyBag); }
                else { result = _cv.ValidateAgainstServer(key); }
                return result;
            });
        }

        public virtual void InValidate()
        {
            // The server is contacted only when the validator reports this machine as validated.
            // Otherwise the user is simply told the key was not active.
            if (_cv.IsValidated)
            {
                var result = _cv.InvalidateUsageAgainstServer();
                switch (result)
                {
                    case EnumInvalidateUsageResult.Successfull:
                        System.Windows.Forms.MessageBox.Show(Lang.KeyDeactivated, Lang.KeyValidationCorrect, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case EnumInvalidateUsageResult.KeyNotValid:
                        System.Windows.Forms.MessageBox.Show(Lang.EnteredKeyIsNotValid, Lang.KeyValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case EnumInvalidateUsageResult.KeyNotFound:
                        System.Windows.Forms.MessageBox.Show(Lang.KeyNotFoundOnTheServer, Lang.KeyValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    default:
                        throw new NotImplementedException(result.ToString());
                }
            }
            else { System.Windows.Forms.MessageBox.Show(Lang.KeyWasNotActive, Lang.Validation, MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }

        /// <summary>
        /// The base version always throws, so callers rely on a subclass override.
        /// </summary>
        public virtual DateTime? CheckIsActive(EdmLib.IEdmVault5 vault) { throw new NotImplementedException(); }

        /// <summary>
        /// Returns true while the fetched time is on or before midnight at the start of the given
        /// day, so a fetched time one second after that midnight already returns false. An
        /// impossible year, month or day makes the DateTime constructor throw, and that also yields
        /// false.
        /// </summary>
        public bool CheckExpiration(int year, int month, int day, int toolDemo)
        {
            try
            {
                DateTime expires = new DateTime(year, month, day, 0, 0, 0);
                DateTime nist = GetNistTime();
                DateTime.Compare(nist, expires);
                if ((DateTime.Compare(nist, expires)) > 0) { return false; }
                else { return true; }
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Tries each address in order and uses the first response whose Date header parses in the
        /// fixed GMT pattern. The header is read as UTC and converted to local time. Any failure,
        /// such as a network error, a missing header or a parse error, moves on to the next
        /// address.
        /// </summary>
        public static DateTime GetNistTime()
        {
            string[] dateMachines = { "http://www.google.pl", "http://yahoo.com", "http://www.microsoft.com" };
            DateTime GTMTime;
            foreach (string url in dateMachines)
            {
                try
                {
                    var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                    var response = myHttpWebRequest.GetResponse();
                    string todaysDates = response.Headers["date"];


                    GTMTime = DateTime.ParseExact(todaysDates, "ddd, dd MMM yyyy HH:mm:ss 'GMT'",
                        CultureInfo.InvariantCulture.DateTimeFormat,
                        DateTimeStyles.AssumeUniversal);
                    return GTMTime.ToLocalTime();

                }
                catch (Exception)
                {
                    continue;
                }
            }
            // Every address failed, so the user is told and a fixed fallback date is returned
            // instead of an exception. Callers compare it like any fetched time.
            MessageBox.Show(Lang.DateTimeVeryficationError);
            return new DateTime(2050, 1, 1, 0, 0, 0);
        }

        /// <summary>
        /// Null, empty or whitespace keys are rejected without asking the validator.
        /// </summary>
        public bool IsKeyFormatValid(string key)
        {
            if (!String.IsNullOrWhiteSpace(key)) { return _cv.DoesKeyMatchKeyset(key); }
            return false;
        }

    }
}
