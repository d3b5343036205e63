/*
 * Reads the installed SOLIDWORKS serial number from HKLM and hands it to the InstallKey validator
 * as a single install identifier.
 */
using LomaCons.InstallKey.ClientSide;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ELNERIA.ActivationUtility
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class SolidSerialIdentifier : IIdentifierFinder
    {
        #region Constructors

        public SolidSerialIdentifier()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// On success the list holds exactly one identifier, named SolidWorksSerial. Any failure
        /// while reading the registry or building the identifier is rethrown as
        /// RegistryKeyNotFounException with a localized message, and the original exception is not
        /// kept.
        /// </summary>
        public IList<LomaCons.InstallKey.Common.InstallIdentifier> GetIdentifiers()
        {
            List<LomaCons.InstallKey.Common.InstallIdentifier> allIdentifiers = new List<LomaCons.InstallKey.Common.InstallIdentifier>();

            try
            {
                string serialNumber = (string)ELNERIA.SEDILib.Tools.GetRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine, @"SOFTWARE\SolidWorks\Licenses\Serial Numbers", "SolidWorks");

                LomaCons.InstallKey.Common.InstallIdentifier installIdentifier = new LomaCons.InstallKey.Common.InstallIdentifier("SolidWorksSerial", serialNumber);
                allIdentifiers.Add(installIdentifier);

                return allIdentifiers;
            }
            catch
            {
                throw new ELNERIA.ActivationUtility.Exceptions.RegistryKeyNotFounException(ELNERIA.ActivationUtility.Languages.Lang.ThereIsNoSolidworksKeyInRegistry);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is the name the validator sees for this finder.
        /// </summary>
        public string Name
        {
            get { return "SolidWorksSerialFinder"; }
        }

        #endregion
    }
}
