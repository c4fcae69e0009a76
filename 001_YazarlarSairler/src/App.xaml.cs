/*
 * Chooses the first page from network state, showing a splash page when online and an error page
 * wrapped in a navigation page when offline, and keeps swapping that page as connectivity changes.
 * Static lists and a colour string are shared across the app.
 */
using System.Collections.Generic;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using YazarlarSairler.Views;

namespace YazarlarSairler
{
    public partial class App : Xamarin.Forms.Application
    {
        public static List<string> f_kisiler = new List<string>();
        public static List<string> f_eserler = new List<string>();

        public static string ana_renk_kahverengi = "#4A3027";

        public App()
        {
            // On Android, the window resizes when the soft keyboard opens.
            Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
            InitializeComponent();

            // Each change builds a fresh page, so regaining a connection restarts from a new
            // splash page.
            CrossConnectivity.Current.ConnectivityChanged += (sender, args) =>
            {
                if (!args.IsConnected)
                {
                    MainPage = new NavigationPage(new InternetHata());
                }
                else
                {
                    MainPage = new SplashPage();
                }
            };

            if (CrossConnectivity.Current.IsConnected)
            {
                MainPage = new SplashPage();
            }
            else
            {
                MainPage = new NavigationPage(new InternetHata());
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {
        }
    }
}
