/*
 * Loads one person for KisiDetayPage, whose bindings follow kisi, eser_var, gorunme and IsBusy as
 * they change. Offline, nothing is fetched, so gorunme and IsBusy stay false. On success the two
 * biographies are cleaned, kisi is replaced, eser_var tells whether any works came and gorunme
 * shows the content.
 */
using System;
using Plugin.Connectivity;
using YazarlarSairler.Cons;
using YazarlarSairler.Models;
using YazarlarSairler.Services;

namespace YazarlarSairler.ViewModels
{
    public class KisiDetayViewModel : ViewModelBase
    {
        private KisiItemModel _kisi = new KisiItemModel();
        public KisiItemModel kisi
        {
            get { return _kisi; }
            set { _kisi = value; OnPropertyChanged("kisi"); }
        }

        private bool _gorunme;
        public bool gorunme
        {
            get { return _gorunme; }
            set { _gorunme = value; OnPropertyChanged("gorunme"); }
        }

        private bool _eser_var;
        public bool eser_var
        {
            get { return _eser_var; }
            set { _eser_var = value; OnPropertyChanged("eser_var"); }
        }

        /// <summary>
        /// As EserDetayViewModel, reads the page's static kisi_id and loads without waiting.
        /// </summary>
        public KisiDetayViewModel()
        {
            KisiDetayGetir();
        }

        /// <summary>
        /// Exceptions thrown outside the try block do not reach the constructor, since an async
        /// void has no task to carry them.
        /// </summary>
        async void KisiDetayGetir()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                IsBusy = true;
                KisiItemModel secilen;
                try
                {
                    var result = await SairlerApiService.DataGetir(wsAdres.KisiGetir(Views.KisiDetayPage.kisi_id), wsAdres.token);
                    secilen = SairlerApiService.JsonConvert<KisiDetayrootObject>(result).KisiDetay[0];
                }
                catch (Exception)
                {
                    // As in EserDetayViewModel, a failed or empty reply leaves the page empty.
                    IsBusy = false;
                    return;
                }

                // Cleaned before kisi is set, since the model raises no change notification.
                secilen.biyografi = Cleaner.HTMLCleaner.ForAllHTML(secilen.biyografi);
                secilen.kisa_biyografi = Cleaner.HTMLCleaner.ForAllHTML(secilen.kisa_biyografi);
                kisi = secilen;
                // eserler is read outside the try block, so the reply must carry a list, even an
                // empty one.
                eser_var = kisi.eserler.Count > 0;
                gorunme = true;
                IsBusy = false;
            }
        }
    }
}
