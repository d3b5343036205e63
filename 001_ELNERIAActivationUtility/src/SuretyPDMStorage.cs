/*
 * Keeps the licence surety string inside a PDM vault instead of a file. PersistSurety and
 * RestoreSurety both use the vault dictionary named after the keyset, under the entry "surety".
 */
using LomaCons.InstallKey.ClientSide;
using EdmLib;

namespace ELNERIA.ActivationUtility
{
    public class SuretyPDMStorage : ISuretyStorage
    {
        string _keysetName;
        EdmLib.EdmVault5 _vault;

        public string KeysetName
        {
            get { return _keysetName; }
            set { _keysetName = value; }
        }

        public SuretyPDMStorage(string keysetName, IEdmVault5 vault)
        {
            _keysetName = keysetName;
            // The interface is cast to the concrete EdmVault5 class. If the object is not that
            // class, the cast throws InvalidCastException.
            _vault = (EdmVault5)vault;
        }

        /// <summary>
        /// Does nothing. The keyset comes only from the constructor or KeysetName.
        /// </summary>
        public void Initialize(string keysetName)
        {

        }

        public void PersistSurety(string surety)
        {

            _vault.GetDictionary(_keysetName, true).StringSetAt("surety", surety);
        }

        public string RestoreSurety()
        {
            string wybrana;
            // Whatever StringGetAt places in the out value is returned unchanged.
            _vault.GetDictionary(_keysetName, true).StringGetAt("surety", out wybrana);
            return wybrana;
        }
    }
}
