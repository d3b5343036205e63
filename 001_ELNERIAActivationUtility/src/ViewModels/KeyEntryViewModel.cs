/*
 * Backs a key-entry dialog. It holds the activation model, the entered key and two bindable
 * settings for the deactivate option. The constructors and SetViewModel set the same state, so one
 * instance can be pointed at another model by calling SetViewModel. ShowDeactivate and IsEnabled
 * raise change notifications only when the value actually changes, while Model and Key raise none.
 * Commands are created on first access with this view model and reused afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace ELNERIA.ActivationUtility.ViewModels
{
    [Serializable()]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]

    public class KeyEntryViewModel : ViewModel
    {
        #region Fields

        private Models.IActivation _model;
        private string _key;
        private string _showDeactivate;
        private bool _isEnabled;

        ICommand _activateCommand;
        ICommand _deactivateCommand;
        ICommand _closeCommand;

        #endregion

        public KeyEntryViewModel()
        {
            // With this constructor Key, ShowDeactivate and IsEnabled stay at their defaults:
            // null, null and false.
            _model = null;
        }

        /// <summary>
        /// IsEnabled keeps its default of false with this overload.
        /// </summary>
        public KeyEntryViewModel(VisibilityStatus showDeactivate, Models.IActivation model)
        {
            Model = model;
            // ToString gives the enum member's name, which the view binds as a string.
            ShowDeactivate = showDeactivate.ToString();
            Key = "";
        }

        public KeyEntryViewModel(bool isEnabledDeactivate, VisibilityStatus showDeactivate, Models.IActivation model)
        {
            Model = model;
            IsEnabled = isEnabledDeactivate;
            ShowDeactivate = showDeactivate.ToString();
            Key = "";
        }

        /// <summary>
        /// Resets Key to empty, so reusing the dialog discards any key typed earlier.
        /// </summary>
        public void SetViewModel(bool isEnabledDeactivate, VisibilityStatus showDeactivate, Models.IActivation model)
        {
            Model = model;
            IsEnabled = isEnabledDeactivate;
            ShowDeactivate = showDeactivate.ToString();
            Key = "";
        }

        #region Properties

        public Models.IActivation Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Raises no change notification, so bindings can push typed text in, but a value reset
        /// from code is not shown.
        /// </summary>
        public string Key
        {
            get
            { return _key; }
            set
            { _key = value; }
        }

        public string ShowDeactivate
        {
            get { return _showDeactivate; }
            set
            {
                // This guard stops repeated SetViewModel calls with the same value from notifying
                // again.
                if (_showDeactivate != value)
                {
                    _showDeactivate = value;
                    NotifyPropertyChanged("ShowDeactivate");
                }
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyPropertyChanged("IsEnabled");
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// The command is built once with this view model and then reused.
        /// </summary>
        public ICommand ActivateCommand
        {
            get
            {
                if (_activateCommand == null)
                {
                    _activateCommand = new ELNERIA.ActivationUtility.Controls.ActivateCommand(this);
                }
                return _activateCommand;
            }
        }

        public ICommand DeactivateCommand
        {
            get
            {
                if (_deactivateCommand == null)
                {
                    _deactivateCommand = new ELNERIA.ActivationUtility.Controls.DeactivateCommand(this);
                }
                return _deactivateCommand;
            }
        }

        /// <summary>
        /// Also built once and reused, as a separate instance from the one behind ActivateCommand.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new ELNERIA.ActivationUtility.Controls.ActivateCommand(this);
                }
                return _closeCommand;
            }
        }
        #endregion
    }
}
