using System;
using System.ComponentModel;

namespace ELNERIA.ActivationUtility.ViewModels
{
    /// <summary>
    /// Base of the view models: tells bound views of a changed property.
    /// </summary>
    [Serializable()]
    public class ViewModel : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
