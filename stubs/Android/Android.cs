// Stand-in for the parts of Android and Google's ads SDK that the Android head calls. Not a
// rebuilt Android: an ad is not fetched, the AdView only records its request, and the device's
// screen shows the banner's size and unit id.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Content
{
    public class Context { }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState) { }

        internal void Olustur(Bundle bundle) => OnCreate(bundle);
    }
}

namespace Android.Views
{
    public class View
    {
        public View(Context context) { }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }
    }

    public class ViewGroup
    {
        public class LayoutParams
        {
            public const int MatchParent = -1, WrapContent = -2;

            /// <summary>
            /// Width and height are dropped here, whereas Android's LayoutParams keeps them as
            /// Width and Height.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }
    }
}

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }
}

namespace Android.Gms.Ads
{
    public class AdSize
    {
        readonly string ad;

        AdSize(string ad) => this.ad = ad;

        public static AdSize FullBanner { get; } = new AdSize("FullBanner 468x60");

        public override string ToString() => ad;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : View
    {
        AdRequest istek;

        public AdView(Context context) : base(context) { }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }

        /// <summary>
        /// Only keeps the request for ToString, whereas Google's AdView fetches an ad and shows it.
        /// </summary>
        public void LoadAd(AdRequest request) => istek = request;

        public override string ToString() => $"reklam: {AdSize} {AdUnitId}" + (istek != null ? " (istendi)" : "");
    }
}
