// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init gives
// Xamarin.Forms the device's services and main thread; the activity hands the device its app;
// a renderer gets its element from the device and sets a native view for the screen.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute(Type handler, Type target) : HandlerAttribute(handler, target);

    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new CihazServisleri((AnaIs)SynchronizationContext.Current);
            DependencyService.Register<ISystemResourcesProvider, SistemKaynaklari>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        class SistemKaynaklari : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class CihazServisleri(AnaIs ana) : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != ana.Is;
            /// <summary>
            /// Always Light in this stub, while Xamarin.Forms on Android reads the device's night
            /// mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;
            public void BeginInvokeOnMainThread(Action action) => ana.Post(_ => action(), null);
            /// <summary>
            /// Xamarin.Forms on Android returns a working animation ticker; this stub throws
            /// instead.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException("no animations on this device");
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
            /// <summary>
            /// Always 14 here, whatever the NamedSize; Xamarin.Forms on Android gives each named
            /// size its own value.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            /// <summary>
            /// Does nothing here, whereas Xamarin.Forms on Android starts an activity to open the
            /// URI.
            /// </summary>
            public void OpenUriAction(Uri uri) { }
            public void QuitApplication() { }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer zamanlayici = null;
                zamanlayici = new Timer(_ => ana.Post(__ => { if (!callback()) zamanlayici.Dispose(); }, null), null, interval, interval);
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        internal Application Uygulama { get; private set; }

        protected void LoadApplication(Application application) => Uygulama = application;
    }

    public class ElementChangedEventArgs<TElement>(TElement oldElement, TElement newElement) : EventArgs where TElement : Element
    {
        public TElement OldElement { get; } = oldElement;
        public TElement NewElement { get; } = newElement;
    }

    interface IRenderer
    {
        void ElemanVer(VisualElement eleman);
        object Yerel { get; }
    }

    public abstract class ViewRenderer<TView, TNativeView> : IRenderer where TView : View where TNativeView : global::Android.Views.View
    {
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        object IRenderer.Yerel => Control;

        void IRenderer.ElemanVer(VisualElement eleman)
        {
            var eski = Element;
            Element = (TView)eleman;
            OnElementChanged(new ElementChangedEventArgs<TView>(eski, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e) { }

        protected void SetNativeControl(TNativeView control) => Control = control;
    }
}
