/*
 * Shows the favourite persons or works, chosen by the static tur, which must be set before the
 * page is built because the constructor reads it. Selecting a row opens its detail page and sets
 * yenilenmeli. When the page appears again, a new FavoriKisilerViewModels reloads the list, so
 * changes made on the detail page show. SonucuAc is shared with SonuclarPage.
 */
using Plugin.Settings.Abstractions;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using YazarlarSairler.ViewModels;
using YazarlarSairler.ApiModels;
using System;

using Xamarin.Forms;
using YazarlarSairler.Models;

using Xamarin.Forms.Xaml;

namespace YazarlarSairler.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavorilerPage : ContentPage
    {
        public static bool yenilenmeli;
        public static string tur;

        public FavorilerPage()
        {
            InitializeComponent();
            yenilenmeli = false;
            Title = tur.Equals("0") ? "Favori Kişileriniz" : "Favori Eserleriniz";
        }
        private void LstSonuclar_SelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {

            if (e.AddedItems.Count > 0)
            {
                yenilenmeli = true;
                SonucuAc(Navigation, (AramaSonucModel)e.AddedItems[0]);

                // Cleared so the same row can be chosen again after coming back.
                LstSonuclar.SelectedItems.Clear();
            }

        }
        /// <summary>
        /// Opens a person's page for tur "0", else a work's page; SonuclarPage opens its results
        /// the same way.
        /// </summary>
        internal static void SonucuAc(INavigation navigation, AramaSonucModel item)
        {
            if (item.tur.Equals("0"))
            {
                KisiDetayPage.kisi_id = item.id;
                navigation.PushAsync(new KisiDetayPage());
            }
            else
            {
                EserDetayPage.eser_id = item.id;
                navigation.PushAsync(new EserDetayPage());
            }
        }
        protected override void OnAppearing()
        {
            // On the first appearance this is false, because the constructor reset it, so the list
            // is rebuilt only after a detail page was opened.
            if (yenilenmeli)
            {
                BindingContext = new FavoriKisilerViewModels();
            }
            base.OnAppearing();

        }
    }
}
