/*
 * Shows a popup whose heading and body text come from the constructor, and closes it with
 * animation when its button is clicked.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace YazarlarSairler.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KisiBiyografiPopupPage : PopupPage
    {
        public KisiBiyografiPopupPage(string title, string icerik)
        {
            // This must run before the next two lines, because it creates the Baslik and Aciklama
            // elements they fill.
            InitializeComponent();
            Baslik.Text = title;
            Aciklama.Text = icerik;
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Pops the topmost popup, which is this page when it is the one shown.
            PopupNavigation.Instance.PopAsync(true);
        }
    }
}
