/*
 * Code-behind of a work's detail page: it takes the chosen work id from a static field, shows a
 * toolbar star that adds or removes that id in the app's favourite list, saves the list to
 * settings after each change, and opens a popup or a person page from tapped items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YazarlarSairler.Helpers;
using YazarlarSairler.Models;

namespace YazarlarSairler.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EserDetayPage : ContentPage
    {
        /// <summary>
        /// Static, so the caller must set it before creating the page; the view model reads it
        /// during construction too.
        /// </summary>
        public static string eser_id = "";

        public EserDetayPage()
        {
            InitializeComponent();
            ToolbarItems.Clear(); 

            if (!App.f_eserler.Contains(eser_id))
            {
                ToolbarItems.Add(new ToolbarItem("Favori Eserlere Ekle", "star_bos.png", FavoriEserEkle, ToolbarItemOrder.Default));
            }
            else
            {
                ToolbarItems.Add(new ToolbarItem("Favori Eserlerden Kaldır", "star_dolu.png", FavoriEserKaldir, ToolbarItemOrder.Default));
            }
        }

        void FavoriEserKaldir()
        {
            App.f_eserler.Remove(eser_id);
            ToolbarItems.Clear(); 
            ToolbarItems.Add(new ToolbarItem("Favori Eserlere Ekle", "star_bos.png", FavoriEserEkle, ToolbarItemOrder.Default));
            EserKaydiniTekrarOlustur();
        }
        void EserKaydiniTekrarOlustur( )
        {
            // Rebuilds the whole saved string by joining every id with a trailing separator, so
            // ids 3 and 7 give "3|7|" and an empty list saves an empty string.
            string tum_eserler = "";
            for (int i = 0; i < App.f_eserler.Count; i++)
            {
                tum_eserler = tum_eserler + App.f_eserler[i] +"|";
            }
            Settings.FavoriEserler = tum_eserler;
        }
        async void FavoriEserEkle()
        {
            App.f_eserler.Add(eser_id);
            ToolbarItems.Clear();
            ToolbarItems.Add(new ToolbarItem("Favori Eserlerden Kaldır", "star_dolu.png", FavoriEserKaldir, ToolbarItemOrder.Default));
            EserKaydiniTekrarOlustur();
        }
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            EserDetayModel secilen_eser = (EserDetayModel)((TappedEventArgs)e).Parameter;
            await Navigation.PushPopupAsync(new KisiBiyografiPopupPage(secilen_eser.adi, secilen_eser.ozet));
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            // The person page reads its static id when constructed, so it is set before the push.
            KisiDetayPage.kisi_id = ((EserDetayModel)((TappedEventArgs)e).Parameter).yazar_id;
            Navigation.PushAsync(new KisiDetayPage());
        }
    }
}
