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
        }
        public static string kelime = "";
        async void btnGonder_Clicked(object sender, System.EventArgs e)
        {
            
            // Null is checked before Length; spaces count toward the three characters.
            if (!String.IsNullOrEmpty(arancak_kelime.Text) && arancak_kelime.Text.Length >= 3)
            {
                // Static field, set before pushing, is how the results page receives the word.
                HomePage.kelime = arancak_kelime.Text;
                Navigation.PushAsync(new SonuclarPage());
            }
            else
                await DisplayAlert("Hata", "Lütfen en az 3 karakter giriniz", "Anladım");

        }
    }

}
