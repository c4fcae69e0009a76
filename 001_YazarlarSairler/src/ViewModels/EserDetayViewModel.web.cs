using System;
using YazarlarSairler.Services;
using Xamarin.Forms;
using Plugin.Connectivity;
using YazarlarSairler.Models;
using YazarlarSairler.Cons;

namespace YazarlarSairler.ViewModels
{
    public partial class EserDetayViewModel
    {
        async void EserDetayGetir()
        {
            // When offline, nothing is fetched. IsBusy stays false and gorunme stays null.
            if (CrossConnectivity.Current.IsConnected)
            {
                IsBusy = true;

                try
                {
                    var result = await SairlerApiService.DataGetir(wsAdres.EserGetir(Views.EserDetayPage.eser_id), wsAdres.token);
                    EserDetayrootObject liste = SairlerApiService.JsonConvert<EserDetayrootObject>(result);

                    // Only the first returned entry is shown.
                    eser = liste.EserDetay[0];
                }
                catch (Exception)
                {
                    // A failed request, a malformed reply or an empty list leaves the page empty.
                    IsBusy = false;
                    return;
                }
                // These assignments change properties of the model itself. EserDetayModel raises
                // no change notification, so eser is announced again once they are cleaned.
                eser.kisa_ozet = Cleaner.HTMLCleaner.ForAllHTML( eser.kisa_ozet);
                eser.ozet_uzun = Cleaner.HTMLCleaner.ForAllHTML(eser.ozet_uzun);
                eser.ozet = Cleaner.HTMLCleaner.ForAllHTML(eser.ozet);
                OnPropertyChanged("eser");

                // The content is hidden only when the flag is exactly "0".
                if (eser.ozet_kisa == "0")
                {
                    gorunme = "false";
                }
                else
                {
                    gorunme = "true";
                }
                IsBusy = false;
            }
        }
    }
}
