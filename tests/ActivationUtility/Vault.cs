using System;
using Microsoft.Win32;

namespace Tests.ActivationUtility
{
    /// <summary>
    /// A vault registered for the current user, as the vault host registers it, with its DbID.
    /// </summary>
    public sealed class Vault : IDisposable
    {
        public const string VaultsKey = @"SOFTWARE\SolidWorks\Applications\PDMWorks Enterprise\Vaults";
        public readonly string Name = "vault" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public Vault(int dbId = 4711)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(VaultsKey + "\\" + Name))
                key.SetValue("DbID", dbId, RegistryValueKind.DWord);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(VaultsKey + "\\" + Name, false);
        }
    }
}
