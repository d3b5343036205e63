using ELNERIA.ActivationUtility.ViewModels;

namespace ELNERIA.ActivationUtility.Controls
{
    /// <summary>
    /// Opens a licence file the user picks.
    /// </summary>
    public class OpenLicenceCommand : ActivationWindowCommand
    {
        private readonly LicenseViewModel _viewModel;

        public OpenLicenceCommand(LicenseViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            _viewModel.OpenFile();
        }
    }

    /// <summary>
    /// Logs in to the selected vault and refreshes the status; the status is cleared and the login
    /// controls stay shown when the login fails.
    /// </summary>
    public class LoginCommand : ActivationWindowCommand
    {
        private readonly LicenseViewModel _viewModel;

        public LoginCommand(LicenseViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            bool isConnected = _viewModel.IsConnectedToPDM;
            _viewModel.ShowLogin = !isConnected;
            _viewModel.RefreshStatus(!isConnected);
        }
    }

    /// <summary>
    /// Activates the entered key through the model's Validate, then refreshes the status.
    /// </summary>
    public class ValidateCommand : ActivationWindowCommand
    {
        private readonly LicenseViewModel _viewModel;

        public ValidateCommand(LicenseViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            Attached(_viewModel.Model).Validate(_viewModel.Key);
            _viewModel.RefreshStatus(false);
        }
    }

    /// <summary>
    /// Deactivates the licence through the model's InValidate, then refreshes the status.
    /// </summary>
    public class UnValidateCommand : ActivationWindowCommand
    {
        private readonly LicenseViewModel _viewModel;

        public UnValidateCommand(LicenseViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            Attached(_viewModel.Model).InValidate();
            _viewModel.RefreshStatus(false);
        }
    }
}
