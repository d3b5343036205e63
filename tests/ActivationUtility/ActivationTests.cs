using System;
using System.IO;
using System.Linq;
using ELNERIA.ActivationUtility;
using ELNERIA.ActivationUtility.Exceptions;
using ELNERIA.ActivationUtility.Models;
using ELNERIA.ActivationUtility.ViewModels;
using EdmLib;
using LomaCons.InstallKey.Common;
using Microsoft.Win32;
using Xunit;

namespace Tests.ActivationUtility
{
    public class ActivationStandaloneTests
    {
        static ActivationStandalone Model()
        {
            return new ActivationStandalone("TestKeyset", "password", "factor", "code", IntPtr.Zero);
        }

        [Fact]
        public void CheckIsActiveWithoutStoredSuretyEndsInNoLicence()
        {
            var model = Model();
            Assert.Equal("There is no licence for TestKeyset.", Assert.Throws<Exception>(() => model.CheckIsActive()).Message);
            Assert.False(model.IsValidated);
        }

        [Fact]
        public void HardDiskFinderReadsTheSystemDrive()
        {
            var identifiers = new LomaCons.InstallKey.ClientSide.HardDiskFinder().GetIdentifiers();
            Assert.Equal(new[] { "DiskFormat", "DiskSize" }, identifiers.Select(x => x.Name));
            Assert.True(long.Parse(identifiers[1].Value) > 0);
        }

        [Fact]
        public void MistypedKeyIsRefusedByItsForm()
        {
            var model = Model();
            Assert.False(model.IsKeyFormatValid("ABCDE-12345-FGHIJ-67890"));
            Assert.False(model.IsKeyFormatValid("abcde-12345-fghij-67890-klmno"));
            Assert.False(model.IsKeyFormatValid(" "));
            Assert.True(model.IsKeyFormatValid("ABCDE-12345-FGHIJ-67890-KLMNO"));
        }

        [Fact]
        public void LicenceServerRefusesTheKey()
        {
            Assert.Equal(EnumValidateResult.NotValid, Model().ValidateTask("ABCDE-12345-FGHIJ-67890-KLMNO").Result);
            Assert.Equal(EnumInvalidateUsageResult.KeyNotValid, Model().InValidateTask().Result);
        }
    }

    public class VaultTests
    {
        static EdmVault5 LoggedIn(string name)
        {
            var vault = new EdmVault5();
            vault.LoginAuto(name, 0);
            return vault;
        }

        [Fact]
        public void SuretyIsKeptInTheVaultUnderItsKeyset()
        {
            using (var vault = new Vault())
            {
                new SuretyPDMStorage("KeysetA", LoggedIn(vault.Name)).PersistSurety("<Surety />");

                Assert.Equal("<Surety />", new SuretyPDMStorage("KeysetA", LoggedIn(vault.Name)).RestoreSurety());
                Assert.Null(new SuretyPDMStorage("KeysetB", LoggedIn(vault.Name)).RestoreSurety());
            }
        }

        [Fact]
        public void VaultIdentifierNeedsTheVaultsDbId()
        {
            using (var vault = new Vault())
            {
                var identifiers = new VaultIDIdentifier(vault.Name).GetIdentifiers();
                Assert.Equal(new[] { "VaultName", "VaultID" }, identifiers.Select(x => x.Name));
                Assert.Equal(vault.Name, identifiers[0].Value);
            }
            Assert.Throws<RegistryKeyNotFounException>(() => new VaultIDIdentifier("NoSuchVault").GetIdentifiers());
        }

        [Fact]
        public void SolidworksIdentifierNeedsTheSerialNumber()
        {
            const string path = @"SOFTWARE\SolidWorks\Licenses\Serial Numbers";
            Registry.LocalMachine.DeleteSubKeyTree(path, false);
            Assert.Throws<RegistryKeyNotFounException>(() => new SolidSerialIdentifier().GetIdentifiers());
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                key.SetValue("SolidWorks", "0000 1111 2222");
            try
            {
                var identifier = new SolidSerialIdentifier().GetIdentifiers().Single();
                Assert.Equal("SolidWorksSerial", identifier.Name);
                Assert.Equal("0000 1111 2222", identifier.Value);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
            }
        }
    }

    public class LicenseViewModelTests
    {
        static string LicenceFile(string folder)
        {
            string path = Path.Combine(folder, "licence-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<License><KeysetName>PdmKeyset</KeysetName><Password>p</Password><Factor>f</Factor>" +
                                    "<ValidationCode>v</ValidationCode><Key>ABCDE-12345-FGHIJ-67890-KLMNO</Key></License>");
            return path;
        }

        [Fact]
        public void RegisteredVaultsAreListedAndAnInactiveLicenceIsShown()
        {
            using (var vault = new Vault())
            {
                var viewModel = new LicenseViewModel(IntPtr.Zero);
                Assert.Contains(vault.Name, viewModel.Vaults);

                viewModel.SelectedVault = vault.Name;
                string licence = LicenceFile(Path.GetTempPath());
                Assert.True(viewModel.ParseLicenceFile(licence));
                File.Delete(licence);

                Assert.Equal("PdmKeyset", viewModel.LicenceData.KeysetName);
                Assert.Equal("ABCDE-12345-FGHIJ-67890-KLMNO", viewModel.LicenceData.Key);
                Assert.Equal("PdmKeyset", viewModel.KeysetName);
                Assert.Equal("Dodatek nieaktywny", viewModel.Status);
                Assert.Equal("Red", viewModel.StatusColor);
                Assert.False(viewModel.ShowLogin);
            }
        }

        [Fact]
        public void LoginCommandLogsInToTheSelectedVaultAndRefreshesTheStatus()
        {
            using (var vault = new Vault())
            {
                var viewModel = new LicenseViewModel(IntPtr.Zero);
                viewModel.SelectedVault = vault.Name;
                string licence = LicenceFile(Path.GetTempPath());
                viewModel.ParseLicenceFile(licence);
                File.Delete(licence);
                viewModel.Status = "";
                viewModel.ShowLogin = true;

                viewModel.LoginCommand.Execute(null);

                Assert.True(viewModel.IsConnectedToPDM);
                Assert.False(viewModel.ShowLogin);
                Assert.Equal("Dodatek nieaktywny", viewModel.Status);
            }
        }
    }

    public class CommandTests
    {
        /// <summary>
        /// Records what the commands ask of the model.
        /// </summary>
        class RecordingModel : IActivation
        {
            public int InValidated;
            public bool IsValidated { get { return false; } }
            public LomaCons.InstallKey.ClientSide.SuretyContent LocalSuretyContent { get { return null; } }
            public string IsVaultActivation { get { return "Collapsed"; } }
            public void Validate(string key) { }
            public void InValidate() { InValidated++; }
            public void SetSuretyStorage() { }
            public void SetIdentifierFinders() { }
        }

        [Fact]
        public void ActivateCommandAttachesStorageAndFindersBeforeTheKeyIsSent()
        {
            // Made as WTintLib's Activate.ActivateSoftware makes it.
            var model = new ActivationStandalone("TestKeyset", "password", "factor", "code", IntPtr.Zero);
            var viewModel = new KeyEntryViewModel(true, VisibilityStatus.VisibleActive, model);
            viewModel.Key = "ABCDE-12345-FGHIJ-67890-KLMNO";

            // The licence server's answer is shown in a message box, which cannot show here.
            Exception shown = Record.Exception(() => viewModel.ActivateCommand.Execute(null));

            Assert.NotEqual("The surety storage or the identifiers are not set.", shown?.Message);
            Assert.NotNull(model.SuretyStorage);
            Assert.NotEmpty(model.IdentifierFinders);
            Assert.False(model.IsValidated);
        }

        [Fact]
        public void OfflineKeyIsSavedToAFileAndReadBack()
        {
            var model = new RecordingModel();
            string path = Path.GetTempFileName();
            var saving = new ActivationOfflineViewModel(model) { Key = "ABCDE-12345-FGHIJ-67890-KLMNO" };
            ((ELNERIA.ActivationUtility.Controls.SaveKeyCommand)saving.SaveKeyCmd).SaveKey(path);

            var loading = new ActivationOfflineViewModel(model);
            ((ELNERIA.ActivationUtility.Controls.LoadKeyCommand)loading.LoadKeyCmd).ReadKey(path);
            loading.DeactivationCmd.Execute(null);
            File.Delete(path);

            Assert.Equal("ABCDE-12345-FGHIJ-67890-KLMNO", loading.Key);
            Assert.Equal(1, model.InValidated);
        }
    }
}
