/*
 * Turns a named PDM vault into install identifiers for the InstallKey validator. It first requires
 * that a DbID value exist under the current user's PDM vault registry key.
 */
using LomaCons.InstallKey.ClientSide;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ELNERIA.ActivationUtility
{
    public class VaultIDIdentifier: IIdentifierFinder
    {
        #region Fields
        
        string _vault;

        #endregion

        #region Constructors

        public VaultIDIdentifier(string vault)
        {
            _vault = vault;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reading DbID acts as the existence check. A missing key, or a value that can't be cast
        /// to int, throws and is turned into RegistryKeyNotFounException with a fixed message.
        /// </summary>
        public IList<LomaCons.InstallKey.Common.InstallIdentifier> GetIdentifiers()
        {
            List<LomaCons.InstallKey.Common.InstallIdentifier> allIdentifiers = new List<LomaCons.InstallKey.Common.InstallIdentifier>();

            try
            {
                var installIdentifierValue = ((int)ELNERIA.SEDILib.Tools.GetRegistryKey(Microsoft.Win32.RegistryHive.CurrentUser, @"SOFTWARE\SolidWorks\Applications\PDMWorks Enterprise\Vaults\" + _vault, "DbID")).ToString();


                // Both the VaultName and VaultID entries carry the vault name passed to the
                // constructor.
                LomaCons.InstallKey.Common.InstallIdentifier installIdentifier = new LomaCons.InstallKey.Common.InstallIdentifier("VaultName", _vault);
                allIdentifiers.Add(installIdentifier);

                installIdentifier = new LomaCons.InstallKey.Common.InstallIdentifier("VaultID", _vault);
                allIdentifiers.Add(installIdentifier);

                return allIdentifiers;
            }
            catch
            {
                throw new ELNERIA.ActivationUtility.Exceptions.RegistryKeyNotFounException("Brak identyfikatora Przechowalni");
            }
        }

        #endregion

        #region Properties

        public string Name
        {
            get { return "VaultIDFinder"; }
        }

        #endregion
    }
}
