/*
 * Base of the view models: their setters store the value and then call OnPropertyChanged with the
 * property's name. PropertyChanged is raised even when the value did not change, and nothing is
 * raised when no one has subscribed.
 */
using System.ComponentModel;

namespace YazarlarSairler.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; OnPropertyChanged("IsBusy"); }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
