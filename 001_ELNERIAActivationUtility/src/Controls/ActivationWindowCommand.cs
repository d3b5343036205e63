using System;
using System.Windows.Input;

namespace ELNERIA.ActivationUtility.Controls
{
    /// <summary>
    /// Base command: always executable, and Execute does nothing unless overridden.
    /// CanExecuteChanged is never raised, so the UI never re-queries CanExecute.
    /// </summary>
    public class ActivationWindowCommand : ICommand
    {
        #region Methods for ICommand

        public ActivationWindowCommand()
        { }

        /// <summary>
        /// Call do rozpoczęcia aktywacji
        /// </summary>
        /// <param name="parameter"></param>
        public virtual void Execute(object parameter)
        {

        }

        /// <summary>
        /// Sprawdza, czy user może wywoｳać polecenie
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>True jeżeli można</returns>
        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Attaches the model's surety storage and identifier finders, which Validate and
        /// InValidate need, and returns the model.
        /// </summary>
        protected static Models.IActivation Attached(Models.IActivation model)
        {
            model.SetSuretyStorage();
            model.SetIdentifierFinders();
            return model;
        }

        #endregion
    }
}
