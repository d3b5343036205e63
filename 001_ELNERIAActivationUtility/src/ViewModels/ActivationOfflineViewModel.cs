/*
 * Holds the state for an offline activation view: the activation model, the key text and three
 * commands. Each command receives this view model, is created on first access and is then reused.
 */
using System.Windows.Input;

namespace ELNERIA.ActivationUtility.ViewModels
{
    public class ActivationOfflineViewModel : ViewModel
    {
        #region Fields

        ICommand _saveKeyCmd;
        ICommand _loadKeyCmd;
        ICommand _deactivationCmd;
        /// <summary>
        /// The model is a public field, so no change notification is raised for it. Only the model
        /// constructor assigns it, and the parameterless constructor leaves it null.
        /// </summary>
        public Models.IActivation Model;

        #endregion

        #region Constructors

        public ActivationOfflineViewModel()
        {

        }

        public ActivationOfflineViewModel(Models.IActivation model)
        {
            Model = model;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts empty rather than null. It raises no change notification, so a value set from
        /// code doesn't refresh bindings.
        /// </summary>
        public string Key { get; set; } = "";

        #endregion

        #region Commands

        /// <summary>
        /// Each command is built once with this view model and then returned on every access.
        /// </summary>
        public ICommand SaveKeyCmd
        {
            get
            {
                if (_saveKeyCmd == null)
                {
                    _saveKeyCmd = new ELNERIA.ActivationUtility.Controls.SaveKeyCommand(this);
                }
                return _saveKeyCmd;
            }
        }

        public ICommand LoadKeyCmd
        {
            get
            {
                if (_loadKeyCmd == null)
                {
                    _loadKeyCmd = new ELNERIA.ActivationUtility.Controls.LoadKeyCommand(this);
                }
                return _loadKeyCmd;
            }
        }

        public ICommand DeactivationCmd
        {
            get
            {
                if (_deactivationCmd == null)
                {
                    _deactivationCmd = new ELNERIA.ActivationUtility.Controls.DeactivationCommand(this);
                }
                return _deactivationCmd;
            }
        }

        #endregion
    }
}
