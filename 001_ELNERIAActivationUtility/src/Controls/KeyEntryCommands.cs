/*
 * Two commands for the key entry window. Each keeps the KeyEntryViewModel it was built with, and
 * on Execute passes that view model's Model through Attached. The activate command then calls
 * Validate with the entered key, and the deactivate command calls InValidate.
 */
using ELNERIA.ActivationUtility.ViewModels;

namespace ELNERIA.ActivationUtility.Controls
{
    /// <summary>
    /// Activates the entered key through the model's Validate.
    /// </summary>
    public class ActivateCommand : ActivationWindowCommand
    {
        private readonly KeyEntryViewModel _viewModel;

        public ActivateCommand(KeyEntryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            // Key is read when the command runs, so the latest text the user entered is sent; the
            // command parameter is ignored.
            Attached(_viewModel.Model).Validate(_viewModel.Key);
        }
    }

    /// <summary>
    /// Deactivates the licence through the model's InValidate.
    /// </summary>
    public class DeactivateCommand : ActivationWindowCommand
    {
        private readonly KeyEntryViewModel _viewModel;

        public DeactivateCommand(KeyEntryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            Attached(_viewModel.Model).InValidate();
        }
    }
}
