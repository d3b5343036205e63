using Microsoft.Win32;

namespace ELNERIA.SEDILib
{
    public static class Tools
    {
        /// <summary>
        /// Reads one registry value; null when the key or the value does not exist.
        /// </summary>
        public static object GetRegistryKey(RegistryHive hive, string path, string name)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = baseKey.OpenSubKey(path))
            {
                return key?.GetValue(name);
            }
        }
    }
}
