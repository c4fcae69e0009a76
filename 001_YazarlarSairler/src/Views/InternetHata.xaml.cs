/*
 * Page whose code only loads the layout declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace YazarlarSairler.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternetHata : ContentPage
    {
        public InternetHata()
        {
            InitializeComponent();
        }
    }
}
