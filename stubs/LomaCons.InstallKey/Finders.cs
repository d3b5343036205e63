// Part of the stand-in for the outside licence library LomaCons.InstallKey (see
// ClientSideValidator.cs): the finders that read this machine's identifiers, and the surety file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using LomaCons.InstallKey.Common;
using Microsoft.Win32;

namespace LomaCons.InstallKey.ClientSide
{
    public enum AssemblyInfoIdentifierValue
    {
        OSVersion
    }

    /// <summary>
    /// The processor's name and the number of its cores.
    /// </summary>
    public class ProcessorFinder : IIdentifierFinder
    {
        public string Name { get { return "ProcessorFinder"; } }

        public IList<InstallIdentifier> GetIdentifiers()
        {
            string processor = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
            if (processor == null && File.Exists("/proc/cpuinfo"))
            {
                processor = File.ReadLines("/proc/cpuinfo").Where(x => x.StartsWith("model name") || x.StartsWith("CPU part"))
                    .Select(x => x.Substring(x.IndexOf(':') + 1).Trim()).FirstOrDefault();
            }
            return new List<InstallIdentifier>
            {
                new InstallIdentifier("Processor", processor),
                new InstallIdentifier("ProcessorCount", Environment.ProcessorCount.ToString())
            };
        }
    }

    /// <summary>
    /// The BIOS vendor and version, from the firmware tables or the registry.
    /// </summary>
    public class BiosFinder : IIdentifierFinder
    {
        public string Name { get { return "BiosFinder"; } }

        public IList<InstallIdentifier> GetIdentifiers()
        {
            return new List<InstallIdentifier>
            {
                new InstallIdentifier("BiosVendor", Read("bios_vendor", "BIOSVendor")),
                new InstallIdentifier("BiosVersion", Read("bios_version", "BIOSVersion"))
            };
        }

        private static string Read(string dmiFile, string registryValue)
        {
            string path = Path.Combine("/sys/class/dmi/id", dmiFile);
            if (File.Exists(path))
            {
                return File.ReadAllText(path).Trim();
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\BIOS"))
            {
                return key?.GetValue(registryValue) as string;
            }
        }
    }

    /// <summary>
    /// The format and size of the drive that holds the system.
    /// </summary>
    public class HardDiskFinder : IIdentifierFinder
    {
        public string Name { get { return "HardDiskFinder"; } }

        public IList<InstallIdentifier> GetIdentifiers()
        {
            // Under Mono the system folder is "", and the system lies on the root drive "/".
            string system = Environment.GetFolderPath(Environment.SpecialFolder.System);
            var drive = new DriveInfo(string.IsNullOrEmpty(system) ? "/" : Path.GetPathRoot(system));
            return new List<InstallIdentifier>
            {
                new InstallIdentifier("DiskFormat", drive.DriveFormat),
                new InstallIdentifier("DiskSize", drive.TotalSize.ToString())
            };
        }
    }

    /// <summary>
    /// The lowest MAC address of the machine's network adapters, loopback left out.
    /// </summary>
    public class MacAddressFinder : IIdentifierFinder
    {
        public string Name { get { return "MacAddressFinder"; } }

        public IList<InstallIdentifier> GetIdentifiers()
        {
            string mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(x => x.GetPhysicalAddress().ToString())
                .Where(x => x.Length > 0 && x.Trim('0').Length > 0)
                .OrderBy(x => x)
                .FirstOrDefault();
            return new List<InstallIdentifier> { new InstallIdentifier("MacAddress", mac) };
        }
    }

    /// <summary>
    /// Values that the calling program hands in, such as the parts of the OS version.
    /// </summary>
    public class AssemblyInfoValueIdentifier : IIdentifierFinder
    {
        private readonly AssemblyInfoIdentifierValue _value;
        private readonly List<object> _values;

        public AssemblyInfoValueIdentifier(AssemblyInfoIdentifierValue value, List<object> values)
        {
            _value = value;
            _values = values;
        }

        public string Name { get { return "AssemblyInfoValueIdentifier"; } }

        public IList<InstallIdentifier> GetIdentifiers()
        {
            return new List<InstallIdentifier> { new InstallIdentifier(_value.ToString(), string.Join(".", _values)) };
        }
    }

    /// <summary>
    /// Keeps the surety in one file; a missing file holds none.
    /// </summary>
    [Serializable()]
    public class FileSuretyStorage : ISuretyStorage
    {
        private readonly string _path;

        public FileSuretyStorage(string path)
        {
            _path = path;
        }

        public void Initialize(string keysetName)
        {
        }

        public void PersistSurety(string surety)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            File.WriteAllText(_path, surety);
        }

        public string RestoreSurety()
        {
            return File.Exists(_path) ? File.ReadAllText(_path) : null;
        }
    }
}
