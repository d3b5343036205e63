/*
 * Keeps licence state in shared static fields that Check fills in, so callers must run Check
 * before they read those flags. Check builds an activation object from the constant key-set
 * values, checks it online and copies the trial and validation state out of it. When the
 * activation is not validated, Check opens the key-entry dialog through ActivateSoftware.
 * CheckExpiration works separately: it compares a given date with the current time, which
 * GetNistTime reads from web servers' Date headers, and it reports the outcome in message boxes.
 */
using System;
using System.Net;
using System.Windows;
using LomaCons.InstallKey.Common;
using ELNERIA.ActivationUtility;
using ELNERIA.ActivationUtility.Controls;
using ELNERIA.ActivationUtility.Models;
using ELNERIA.ActivationUtility.ViewModels;

namespace WTintLib
{
    public class Activate
    {
        private const string _keysetName = "LanriNorIntegration";

        private const string _password = "<activation-password>";

        private const string _factor = "<activation-factor>";

        private const string _validationCode = "<activation-validation-code>";

        /// <summary>
        /// Default expiry, replaced by the date part of the trial expiry each time Check's online
        /// step succeeds.
        /// </summary>
        public static DateTime ActivationExpiersDate = new DateTime(2021, 1, 30);

        public static bool HasFullFunctionality;

        public static bool IsFullTime;

        public static bool IsFullVersion;

        public static bool IsValidated;

        public static bool IsTrialExpired;

        /// <summary>
        /// Opens the key-entry dialog modally, so the call returns only after the form closes; any
        /// exception ends the call without a message.
        /// </summary>
        public static void ActivateSoftware()
        {
            try
            {
                ActivationStandalone activation = new ActivationStandalone(_keysetName, _password, _factor, _validationCode, IntPtr.Zero);

                KeyEntryForm keyEntryForm = new KeyEntryForm(new KeyEntryViewModel(true, VisibilityStatus.VisibleActive, activation));

                keyEntryForm.ShowDialog();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns true only when the online check succeeds and the activation is validated; every
        /// other path returns false.
        /// </summary>
        public static bool Check()
        {
            // Reset first so that the failure paths through the catch blocks report the software
            // as not validated.
            IsValidated = false;

            try
            {
                ActivationStandalone activation = new ActivationStandalone(_keysetName, _password, _factor, _validationCode, IntPtr.Zero);
                try
                {
                    activation.CheckIsActiveOnline();
                    IsFullTime = !activation.LocalSuretyContent.IsTrial;
                    IsValidated = activation.IsValidated;
                    // Keeps only the year, month and day, so a trial ending late in the afternoon
                    // becomes midnight at the start of that same day.
                    ActivationExpiersDate = new DateTime(activation.LocalSuretyContent.TrialExpires.Year, activation.LocalSuretyContent.TrialExpires.Month, activation.LocalSuretyContent.TrialExpires.Day);
                }
                catch (Exception)
                {
                    // When the online check throws, the trial-expired flag is refreshed and false
                    // is returned without opening the key dialog.
                    IsTrialExpired = activation.IsTrialExpired(EnumIsTrialMethodology.UseAlways);
                    IsValidated = false;
                    return false;
                }

                if (activation.IsValidated)
                {
                    IsFullVersion = activation.IsFullVersion;
                    return true;
                }

                // Returns false even if a valid key is entered in the dialog; the new state shows
                // only on a later Check call.
                ActivateSoftware();
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckExpiration(DateTime expirationDateTime)
        {
            try
            {
                var time = GetNistTime();

                // When every server fails, time is DateTime.MaxValue, which is later than any
                // expiration except MaxValue itself, so the time-server error is reported inside
                // this branch.
                if (DateTime.Compare(time, expirationDateTime) > 0)
                {
                    if (time == DateTime.MaxValue)
                    {
                        MessageBox.Show("Error checking time with time server. \nCheck internet connection.", "WT Integration", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    MessageBox.Show("Trial license expired: " + expirationDateTime.ToShortDateString());
                    return false;
                }
                else
                {
                    // Equal times make Compare return 0, so the licence still counts as valid on
                    // the exact expiration instant.
                    MessageBox.Show("License valid until: " + expirationDateTime.ToShortDateString());
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        private static DateTime GetNistTime()
        {
            string[] urls = { "http://www.google.pl", "http://yahoo.com", "http://www.microsoft.com" };

            // Tries each server in order; the first response with a parsable Date header wins, and
            // any failure moves on to the next server.
            for (int i = 0; i < urls.Length; i++)
            {
                try
                {
                    WebResponse wr = WebRequest.Create(urls[i]).GetResponse();
                    // The header must match the HTTP date form ending in a literal GMT;
                    // AssumeUniversal without AdjustToUniversal yields local time, which is then
                    // compared with the expiration date.
                    return DateTime.ParseExact(wr.Headers["date"], "ddd, dd MMM yyyy HH:mm:ss 'GMT'", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AssumeUniversal);
                }
                catch (Exception)
                { }
            }

            return DateTime.MaxValue;
        }
    }
}
