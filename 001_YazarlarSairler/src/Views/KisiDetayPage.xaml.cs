/*
 * A person detail page: its toolbar toggles the static kisi_id in the shared App.f_kisiler list,
 * swaps the add/remove item, then saves the whole list to Helpers.Settings.FavoriKisiler as one
 * string. Tapping an item opens a biography popup, and choosing a work sets EserDetayPage.eser_id
 * before opening that page.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YazarlarSairler.Models;

namespace YazarlarSairler.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class KisiDetayPage : ContentPage
	{
        /// <summary>
        /// Static and shared by every instance, so callers set it before constructing the page,
        /// whose constructor reads it.
        /// </summary>
        public static string kisi_id = "";
		public KisiDetayPage ()
		{
			InitializeComponent ();
            
            ToolbarItems.Clear();

            // Exactly one toolbar item is shown, chosen by whether the id is already a favorite.
            if (!App.f_kisiler.Contains(kisi_id))
            {
                ToolbarItems.Add(new ToolbarItem("Favori Kişilere Ekle", "star_bos.png", FavoriKisiEkle));
            }
            else
            {
                ToolbarItems.Add(new ToolbarItem("Favori Kişilerden Kaldır", "star_dolu.png", FavoriKisiKaldir));
            }
            

        }

        void FavoriKisiKaldir()
        {
            App.f_kisiler.Remove(kisi_id);

            ToolbarItems.Clear();

            ToolbarItems.Add(new ToolbarItem("Favori Kişilere Ekle", "star_bos.png", FavoriKisiEkle));
            
            KisiKaydiniTekrarOlustur();

        }

        /// <summary>
        /// Rebuilds the whole string on each change; ids "3" and "7" give "3|7|", with a trailing
        /// separator.
        /// </summary>
        void KisiKaydiniTekrarOlustur()
        {
            string tum_kisiler = "";

            for (int x = 0; x < App.f_kisiler.Count; x++)
            {
                tum_kisiler = tum_kisiler + App.f_kisiler[x] + "|";
            }

            Helpers.Settings.FavoriKisiler = tum_kisiler;
        }

        async void FavoriKisiEkle()
        {
            
            App.f_kisiler.Add(kisi_id);

            ToolbarItems.Clear();

            ToolbarItems.Add(new ToolbarItem("Favori Kişilerden Kaldır", "star_dolu.png", FavoriKisiKaldir));

            KisiKaydiniTekrarOlustur();
        }

        async void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // The tap parameter must be a KisiItemModel, or the cast throws.
            KisiItemModel secilen_kisi = (KisiItemModel)((TappedEventArgs)e).Parameter;
            
            await Navigation.PushPopupAsync(new KisiBiyografiPopupPage(secilen_kisi.isim, secilen_kisi.biyografi));
        }

        void LstEserler_SelectionChanged(System.Object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            if(e.AddedItems.Count > 0)
            {
                // Set before the push so the new page's constructor can read the chosen id.
                EserDetayPage.eser_id = ((EserItemModel)e.AddedItems[0]).eser_id;
                Navigation.PushAsync(new EserDetayPage());

                // Clearing the selection lets the same work be chosen again later.
                LstEserler.SelectedItems.Clear();
            }
        }

    }
}
