/*
 * Home screen that passes values to the next page through static fields. The favorites toolbar
 * items set FavorilerPage.tur to "0" or "1", and a valid search stores its text in kelime. In both
 * cases the value is set before the new page is created and pushed.
 */
using YazarlarSairler.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace YazarlarSairler.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            InitializeComponent();
            ToolbarItems.Add(new ToolbarItem("Favori Kişilerim", null, () => FavorileriAc("0"), ToolbarItemOrder.Secondary));
            ToolbarItems.Add(new ToolbarItem("Favori Eserlerim", null, () => FavorileriAc("1"), ToolbarItemOrder.Secondary));
            ToolbarItems.Add(new ToolbarItem("Geri Bildirim", null, () => Navigation.PushAsync(new GeriBildirimPage()), ToolbarItemOrder.Secondary));
        }

        void FavorileriAc(string tur)
        {
            // FavorilerPage reads its static tur when it is constructed.
            FavorilerPage.tur = tur;
            Navigation.PushAsync(new FavorilerPage());
        }
        /// <summary>
        /// Holds the last accepted search text of at least three characters; it stays empty until a
        /// search is accepted.
        /// </summary>
        public static string kelime = "";
        async void btnGonder_Clicked(object sender, System.EventArgs e)
        {
            
            // The null check comes first so that Length is never read on null; input such as "ab"
            // shows the alert instead.
            if (!String.IsNullOrEmpty(arancak_kelime.Text) && arancak_kelime.Text.Length >= 3)
            {
                HomePage.kelime = arancak_kelime.Text;
                Navigation.PushAsync(new SonuclarPage());
            }
            else
                await DisplayAlert("Hata", "Lütfen en az 3 karakter giriniz", "Anladım");

        }
    }

}
