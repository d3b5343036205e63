using LomaCons.InstallKey.ClientSide;

namespace ELNERIA.ActivationUtility.Models
{
    /// <summary>
    /// The activation model that the view models and commands work with.
    /// </summary>
    public interface IActivation
    {
        bool IsValidated { get; }

        SuretyContent LocalSuretyContent { get; }

        /// <summary>
        /// A WPF Visibility name for the vault controls.
        /// </summary>
        string IsVaultActivation { get; }

        void Validate(string key);

        void InValidate();

        void SetSuretyStorage();

        void SetIdentifierFinders();
    }
}
