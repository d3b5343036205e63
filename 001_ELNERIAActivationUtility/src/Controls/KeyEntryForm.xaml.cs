using System.Windows;
using ELNERIA.ActivationUtility.ViewModels;

namespace ELNERIA.ActivationUtility.Controls
{
    /// <summary>
    /// Window for entering and activating a licence key.
    /// </summary>
    public partial class KeyEntryForm : Window
    {
        public KeyEntryForm(KeyEntryViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
