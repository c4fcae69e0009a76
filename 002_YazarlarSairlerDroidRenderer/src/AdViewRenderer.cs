/*
 * Supplies the Android native view for the shared AdControlView: the assembly attribute registers
 * this renderer, and the first element change builds a full-size banner, requests an ad and hands
 * the banner to Xamarin.Forms as the native control.
 */
using Android.Gms.Ads;
using Android.Views;
using Android.Widget;
using YazarlarSairler.Controls;
using YazarlarSairler.Droid.Renderer;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(AdControlView), typeof(AdViewRenderer))]
namespace YazarlarSairler.Droid.Renderer
{
    public class AdViewRenderer : ViewRenderer<AdControlView, AdView>
    {
        string adUnitId = string.Empty;
        AdView adView;
        AdSize adSize = AdSize.FullBanner;

        private AdView CreateNativeAdControl()
        {

            // Returns the cached view, so repeated calls never build or load a second banner.
            if (adView != null)
            {
                return adView;
            }
			adUnitId = "ca-app-pub-0000000000000000/0000000000";

            adView = new AdView(Forms.Context);
            adView.AdSize = adSize;
            adView.AdUnitId = adUnitId;

            LinearLayout.LayoutParams adParam = new LinearLayout.LayoutParams(
            ViewGroup.LayoutParams.WrapContent, 
			ViewGroup.LayoutParams.WrapContent);

            adView.LayoutParameters = adParam;

            AdRequest request = new AdRequest.Builder().Build();
            // The request goes out before the view is attached to any layout.
            adView.LoadAd(request);


            return adView;
        }
        protected override void OnElementChanged(ElementChangedEventArgs<YazarlarSairler.Controls.AdControlView> e)
        {
            base.OnElementChanged(e);

            // Control stays null only until SetNativeControl runs, so later element changes reuse
            // the same banner.
            if (Control == null)
            {
                CreateNativeAdControl();
                SetNativeControl(adView);
            }
        }
    }
}
