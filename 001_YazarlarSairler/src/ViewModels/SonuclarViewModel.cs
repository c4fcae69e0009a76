using System;
using System.Collections.Generic;
using Plugin.Connectivity;
using YazarlarSairler.ApiModels;
using YazarlarSairler.Cons;
using YazarlarSairler.Services;

namespace YazarlarSairler.ViewModels
{
    /// <summary>
    /// The results for HomePage.kelime; FavoriKisilerViewModels lists the favourites the same way.
    /// </summary>
    public class SonuclarViewModel : ViewModelBase
    {
        private List<AramaSonucModel> _sonuclar;
        public List<AramaSonucModel> sonuclar
        {
            get { return _sonuclar; }
            set { _sonuclar = value; OnPropertyChanged("sonuclar"); }
        }

        private bool _sonuc_bos;
        public bool sonuc_bos
        {
            get { return _sonuc_bos; }
            set { _sonuc_bos = value; OnPropertyChanged("sonuc_bos"); }
        }

        public SonuclarViewModel() : this(wsAdres.Ara(Views.HomePage.kelime))
        {
        }

        /// <summary>
        /// A null address means there is nothing to ask for: the list is empty at once.
        /// </summary>
        protected SonuclarViewModel(string adres)
        {
            if (adres == null)
            {
                sonuc_bos = true;
            }
            else
            {
                SonuclariGetir(adres);
            }
        }

        async void SonuclariGetir(string adres)
        {
            // As in EserDetayViewModel, nothing is fetched when offline.
            if (CrossConnectivity.Current.IsConnected)
            {
                IsBusy = true;
                try
                {
                    var result = await SairlerApiService.DataGetir(adres, wsAdres.token);
                    sonuclar = SairlerApiService.JsonConvert<AramaSonucrootObject>(result).Sonuclar;
                }
                catch (Exception)
                {
                    // As in EserDetayViewModel, a failed or malformed reply leaves the list empty.
                    IsBusy = false;
                    return;
                }
                sonuc_bos = sonuclar.Count == 0;
                IsBusy = false;
            }
        }
    }
}
