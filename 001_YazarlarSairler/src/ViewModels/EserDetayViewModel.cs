/*
 * View model for a work's detail page; the constructor starts an asynchronous load, so eser and
 * gorunme are set later and reach the view through change notifications.
 */
using YazarlarSairler.Services;
using Xamarin.Forms;
using Plugin.Connectivity;
using YazarlarSairler.Models;

namespace YazarlarSairler.ViewModels
{
    public partial class EserDetayViewModel : ViewModelBase
	{
        /// <summary>
        /// Empty until the load replaces it, so bindings have a non-null source meanwhile.
        /// </summary>
        private EserDetayModel _eser = new EserDetayModel();
        public EserDetayModel eser
        {
            get { return _eser; }
            set { _eser = value; OnPropertyChanged("eser"); }
        }

        private string _gorunme;
        public string gorunme
        {
            get { return _gorunme; }
            set
            {
                _gorunme = value;
                OnPropertyChanged("gorunme");
            }
        }

        public EserDetayViewModel()
        {
            EserDetayGetir();
        }
    }
}
