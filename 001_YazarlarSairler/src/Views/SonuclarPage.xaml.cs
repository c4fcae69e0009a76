/*
 * Handles taps in the search results list. Selecting a row opens the person or work page through
 * FavorilerPage.SonucuAc and then clears the selection, so the same row can be picked again after
 * coming back.
 */
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using YazarlarSairler.ApiModels;

namespace YazarlarSairler.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SonuclarPage : ContentPage
    {
        public SonuclarPage()
        {
            InitializeComponent();
        }

        private void LstSonuclar_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                FavorilerPage.SonucuAc(Navigation, (AramaSonucModel)e.AddedItems[0]);
                LstSonuclar.SelectedItems.Clear();
            }
        }
    }
}
