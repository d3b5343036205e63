// Stand-in for EdmLib, the interop library of the PDM vault host, which cannot be had here. It is
// not the host: it only lets ELNERIA.ActivationUtility run. The vaults it lists and logs in to are
// the ones registered under the current user's
// SOFTWARE\SolidWorks\Applications\PDMWorks Enterprise\Vaults key, and a vault's dictionaries are
// kept as registry values below that vault's key, so they last between runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace EdmLib
{
    public interface IEdmVault5
    {
        string Name { get; set; }
        bool IsLoggedIn { get; }
        int ProductVersion { get; }
        int ProductPatchLevel { get; }
        void LoginAuto(string vaultName, int parentWnd);
        void GetVersion(ref int major, ref int minor);
        IEdmDictionary5 GetDictionary(string name, bool create);
    }

    public interface IEdmVault8 : IEdmVault5
    {
        /// <summary>
        /// The registered vaults, as an array of EdmViewInfo.
        /// </summary>
        void GetVaultViews(out Array views, bool loggedInOnly);
    }

    public interface IEdmDictionary5
    {
        bool StringSetAt(string key, string value);
        bool StringGetAt(string key, out string value);
    }

    public class EdmViewInfo
    {
        public string mbsVaultName;
    }

    [Serializable()]
    public class EdmVault5 : IEdmVault8
    {
        internal const string VaultsKey = @"SOFTWARE\SolidWorks\Applications\PDMWorks Enterprise\Vaults";

        public string Name { get; set; }

        public bool IsLoggedIn { get; private set; }

        public int ProductVersion { get { return typeof(EdmVault5).Assembly.GetName().Version.Major; } }

        public int ProductPatchLevel { get { return typeof(EdmVault5).Assembly.GetName().Version.Build; } }

        /// <summary>
        /// Logs in to a registered vault; any other name throws, as the host does.
        /// </summary>
        public void LoginAuto(string vaultName, int parentWnd)
        {
            IsLoggedIn = false;
            if (string.IsNullOrEmpty(vaultName) || !RegisteredVaults().Contains(vaultName, StringComparer.OrdinalIgnoreCase))
            {
                throw new COMException("The vault '" + vaultName + "' is not registered on this computer.");
            }
            Name = vaultName;
            IsLoggedIn = true;
        }

        public void GetVersion(ref int major, ref int minor)
        {
            Version version = typeof(EdmVault5).Assembly.GetName().Version;
            major = version.Major;
            minor = version.Minor;
        }

        public IEdmDictionary5 GetDictionary(string name, bool create)
        {
            if (!IsLoggedIn)
            {
                throw new COMException("Not logged in to a vault.");
            }
            string path = VaultsKey + "\\" + Name + "\\Dictionaries\\" + name;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
            {
                if (key == null && !create)
                {
                    return null;
                }
            }
            return new EdmDictionary(path);
        }

        public void GetVaultViews(out Array views, bool loggedInOnly)
        {
            views = RegisteredVaults()
                .Where(x => !loggedInOnly || (IsLoggedIn && string.Equals(x, Name, StringComparison.OrdinalIgnoreCase)))
                .Select(x => new EdmViewInfo { mbsVaultName = x })
                .ToArray();
        }

        private static List<string> RegisteredVaults()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(VaultsKey))
            {
                return key == null ? new List<string>() : key.GetSubKeyNames().ToList();
            }
        }

        private class EdmDictionary : IEdmDictionary5
        {
            private readonly string _path;

            public EdmDictionary(string path)
            {
                _path = path;
            }

            public bool StringSetAt(string key, string value)
            {
                using (RegistryKey dictionary = Registry.CurrentUser.CreateSubKey(_path))
                {
                    dictionary.SetValue(key, value ?? "");
                }
                return true;
            }

            public bool StringGetAt(string key, out string value)
            {
                using (RegistryKey dictionary = Registry.CurrentUser.OpenSubKey(_path))
                {
                    value = dictionary?.GetValue(key) as string;
                }
                return value != null;
            }
        }
    }
}
