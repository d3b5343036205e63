using System;
using EdmLib;

namespace ELNERIA.SEDILib.Pdm
{
    /// <summary>
    /// One connection to a PDM vault.
    /// </summary>
    [Serializable()]
    public class Pdm
    {
        /// <summary>
        /// The vault object; logged in once Login has succeeded.
        /// </summary>
        public EdmVault5 Vault { get; private set; } = new EdmVault5();

        /// <summary>
        /// Name of the vault logged in to; null before a successful login.
        /// </summary>
        public string VaultName { get; private set; }

        /// <summary>
        /// Logs in to the vault with the user's stored credentials, unless already logged in to it.
        /// A vault that cannot be reached throws.
        /// </summary>
        public bool Login(string vault, IntPtr handle)
        {
            if (!Vault.IsLoggedIn || Vault.Name != vault)
            {
                Vault.LoginAuto(vault, handle.ToInt32());
            }
            if (Vault.IsLoggedIn)
            {
                VaultName = vault;
            }
            return Vault.IsLoggedIn;
        }
    }
}
