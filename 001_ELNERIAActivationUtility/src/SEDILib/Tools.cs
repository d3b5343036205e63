using System.Collections.Generic;
using Microsoft.Win32;

namespace ELNERIA.SEDILib
{
    public static class Tools
    {
        /// <summary>
        /// Reads one registry value. A key or value that does not exist throws
        /// KeyNotFoundException.
        /// </summary>
        public static object GetRegistryKey(RegistryHive hive, string path, string name)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = baseKey.OpenSubKey(path))
            {
                object value = key?.GetValue(name);
                if (value == null)
                {
                    throw new KeyNotFoundException("No registry value " + hive + "\\" + path + "\\" + name);
                }
                return value;
            }
        }
    }
}
