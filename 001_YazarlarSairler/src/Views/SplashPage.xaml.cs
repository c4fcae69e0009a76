/*
 * Turns the stored favourite strings into the shared id lists App.f_kisiler and App.f_eserler
 * before the home page opens, so the pages that read those lists find them filled.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YazarlarSairler.Helpers;

namespace YazarlarSairler.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashPage : ContentPage
    {
        public SplashPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the saved favourites, then opens the home page. Reconnecting shows this page
        /// again, so the lists are cleared first.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            FavorileriYukle(App.f_kisiler, Settings.FavoriKisiler);
            FavorileriYukle(App.f_eserler, Settings.FavoriEserler);

            // Replacing MainPage removes this page, so the home page's navigation stack has no way
            // back to it.
            Application.Current.MainPage = new NavigationPage(new HomePage())
            {
                BarBackgroundColor = Color.FromHex(App.ana_renk_kahverengi),
                BarTextColor = Color.White
            };
        }

        static void FavorileriYukle(List<string> liste, string kayit)
        {
            liste.Clear();
            // RemoveEmptyEntries drops the empty piece after the last bar: "3|7|" gives 3 and 7,
            // and an empty setting gives an empty list.
            liste.AddRange(kayit.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
