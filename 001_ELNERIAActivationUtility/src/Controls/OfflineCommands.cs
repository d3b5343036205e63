using System.IO;
using ELNERIA.ActivationUtility.ViewModels;

namespace ELNERIA.ActivationUtility.Controls
{
    /// <summary>
    /// Saves the key to a file the user picks, to take it to another computer.
    /// </summary>
    public class SaveKeyCommand : ActivationWindowCommand
    {
        private readonly ActivationOfflineViewModel _viewModel;

        public SaveKeyCommand(ActivationOfflineViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "Key files|*.key|All files|*.*" };
            if (dialog.ShowDialog() == true)
            {
                SaveKey(dialog.FileName);
            }
        }

        public void SaveKey(string path)
        {
            File.WriteAllText(path, _viewModel.Key);
        }
    }

    /// <summary>
    /// Reads a key from a file the user picks and activates it through the model.
    /// </summary>
    public class LoadKeyCommand : ActivationWindowCommand
    {
        private readonly ActivationOfflineViewModel _viewModel;

        public LoadKeyCommand(ActivationOfflineViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Key files|*.key|All files|*.*" };
            if (dialog.ShowDialog() == true)
            {
                ReadKey(dialog.FileName);
                Attached(_viewModel.Model).Validate(_viewModel.Key);
            }
        }

        /// <summary>
        /// The key is the file's text without surrounding white space.
        /// </summary>
        public void ReadKey(string path)
        {
            _viewModel.Key = File.ReadAllText(path).Trim();
        }
    }

    /// <summary>
    /// Deactivates the licence through the model's InValidate.
    /// </summary>
    public class DeactivationCommand : ActivationWindowCommand
    {
        private readonly ActivationOfflineViewModel _viewModel;

        public DeactivationCommand(ActivationOfflineViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            Attached(_viewModel.Model).InValidate();
        }
    }
}
