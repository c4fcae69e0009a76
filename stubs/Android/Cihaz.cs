// Stand-in for the phone: runs the app's main thread, shows the page on show as text (the
// screen), answers alerts with their cancel button, and takes the commands of a user.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Android
{
    /// <summary>The main thread: runs posted work in order and counts the async voids still running.</summary>
    sealed class AnaIs : SynchronizationContext
    {
        static readonly TimeSpan Sukunet = TimeSpan.FromMilliseconds(50);
        readonly object kilit = new object();
        readonly Queue<(SendOrPostCallback, object)> kuyruk = new Queue<(SendOrPostCallback, object)>();
        int suren;
        bool mesgul, bitti;
        DateTime sonIs = DateTime.UtcNow;

        public readonly Thread Is;
        public Action IsSonrasi;
        public Action<Exception> Hata;

        public AnaIs()
        {
            Is = new Thread(Dongu) { IsBackground = true, Name = "main" };
            Is.Start();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (kilit)
            {
                kuyruk.Enqueue((d, state));
                Monitor.PulseAll(kilit);
            }
        }

        public override void OperationStarted() { lock (kilit) suren++; }

        public override void OperationCompleted()
        {
            lock (kilit)
            {
                suren--;
                Monitor.PulseAll(kilit);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Is)
            {
                d(state);
                return;
            }
            using var yapildi = new ManualResetEventSlim();
            Post(_ =>
            {
                try { d(state); }
                finally { yapildi.Set(); }
            }, null);
            yapildi.Wait();
        }

        public override SynchronizationContext CreateCopy() => this;

        public void Durdur()
        {
            lock (kilit)
            {
                bitti = true;
                Monitor.PulseAll(kilit);
            }
        }

        void Dongu()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                (SendOrPostCallback gorev, object durum) sira;
                lock (kilit)
                {
                    while (kuyruk.Count == 0 && !bitti)
                        Monitor.Wait(kilit);
                    if (bitti)
                        return;
                    sira = kuyruk.Dequeue();
                    mesgul = true;
                }
                try
                {
                    sira.gorev(sira.durum);
                    IsSonrasi?.Invoke();
                }
                catch (Exception e)
                {
                    // Posted work that throws is only printed and the loop goes on, whereas an
                    // unhandled exception on Android's main thread ends the app.
                    Hata?.Invoke(e);
                }
                lock (kilit)
                {
                    mesgul = false;
                    sonIs = DateTime.UtcNow;
                    Monitor.PulseAll(kilit);
                }
            }
        }

        /// <summary>Waits, at most sinir, until for a moment no work is queued or running and no async void runs.</summary>
        public bool Dinlen(TimeSpan sinir)
        {
            var son = DateTime.UtcNow + sinir;
            lock (kilit)
            {
                while (true)
                {
                    var simdi = DateTime.UtcNow;
                    // Work handed to the thread pool (Task.Run) may still post to this thread.
                    var bos = kuyruk.Count == 0 && !mesgul && suren == 0 && ThreadPool.PendingWorkItemCount == 0;
                    if (bos && simdi - sonIs >= Sukunet)
                        return true;
                    if (simdi >= son)
                        return false;
                    Monitor.Wait(kilit, Sukunet);
                }
            }
        }
    }

    public sealed class Cihaz : IDisposable
    {
        static readonly TimeSpan Sinir = TimeSpan.FromSeconds(30);
        readonly Assembly uygulama;
        readonly Action<string> cikti;
        readonly AnaIs ana = new AnaIs();
        readonly StringBuilder yazilan = new StringBuilder();
        readonly Dictionary<Element, IRenderer> rendererlar = new Dictionary<Element, IRenderer>();
        FormsAppCompatActivity aktivite;
        Page gosterilen;
        string sonEkran;

        public Cihaz(Assembly uygulama, Action<string> cikti = null)
        {
            this.uygulama = uygulama;
            this.cikti = cikti;
            ana.IsSonrasi = SayfayiDenetle;
            ana.Hata = e => Yaz($"!! uygulama hatası: {e.GetType().Name}: {e.Message}");
            // Each alert is answered at once with false, its cancel answer, whereas Xamarin.Forms
            // on Android shows a dialog and waits for the user's choice.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (sayfa, uyari) =>
            {
                Yaz($"! {uyari.Title}: {uyari.Message} [{uyari.Cancel}]");
                uyari.SetResult(false);
            });
        }

        /// <summary>Starts the app's launcher activity, with the network on or off; returns what the screen showed.</summary>
        public string Baslat(bool agAcik = true) => Calistir(() =>
        {
            // The connection state is set from the argument instead of being read from the
            // device's network.
            CrossConnectivity.Current.IsConnected = agAcik;
            while (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
            var tur = uygulama.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            aktivite = (FormsAppCompatActivity)Activator.CreateInstance(tur);
            aktivite.Olustur(null);
        });

        /// <summary>Runs one command line; returns what was printed until the app settled.</summary>
        public string Komut(string satir)
        {
            var parcalar = satir.Trim().Split(' ', 2);
            var arguman = parcalar.Length > 1 ? parcalar[1].Trim() : "";
            return Calistir(parcalar[0] switch
            {
                "yaz" => () => Yazdir(arguman),
                "dokun" => () => Dokun(arguman),
                "geri" => Geri,
                "ag" => () => CrossConnectivity.Current.IsConnected = arguman == "acik",
                _ => () => Yaz("? komutlar: yaz <ad> <metin>, dokun <metin>, geri, ag acik|kapali, cikis"),
            });
        }

        string Calistir(Action gorev)
        {
            lock (yazilan)
                yazilan.Clear();
            ana.Post(_ => gorev(), null);
            if (ana.Dinlen(Sinir))
                ana.Send(_ => EkraniYaz(), null);
            else
                Yaz("!! uygulama yanıt vermiyor");
            lock (yazilan)
                return yazilan.ToString();
        }

        /// <summary>The screen last printed.</summary>
        public string Ekran => sonEkran;

        void Yaz(string metin)
        {
            lock (yazilan)
                yazilan.AppendLine(metin);
            cikti?.Invoke(metin);
        }

        Page Gosterilen()
        {
            var popuplar = PopupNavigation.Instance.PopupStack;
            if (popuplar.Count > 0)
                return popuplar[^1];
            var sayfa = aktivite?.Uygulama?.MainPage;
            while (sayfa is NavigationPage gezinme)
                sayfa = gezinme.CurrentPage;
            return sayfa;
        }

        /// <summary>After each piece of work: a new page on show is drawn and told it appears, as on a phone.</summary>
        void SayfayiDenetle()
        {
            for (var sayfa = Gosterilen(); sayfa != gosterilen; sayfa = Gosterilen())
            {
                gosterilen?.SendDisappearing();
                gosterilen = sayfa;
                if (sayfa == null)
                    continue;
                for (Element e = sayfa; e is Page p; e = e.Parent)
                    p.IsPlatformEnabled = true;
                EkraniYaz();
                sayfa.SendAppearing();
            }
        }

        void EkraniYaz()
        {
            var sayfa = Gosterilen();
            if (sayfa == null)
                return;
            var satirlar = new List<string> { $"== {sayfa.Title} ==" };
            foreach (var (ad, ikincil) in new[] { ("menü: ", true), ("araç: ", false) })
            {
                var ogeler = AracCubugu(sayfa).Where(o => (o.Order == ToolbarItemOrder.Secondary) == ikincil).Select(o => o.Text).ToList();
                if (ogeler.Count > 0)
                    satirlar.Add(ad + string.Join(" | ", ogeler));
            }
            Ciz(sayfa, "", satirlar);
            var ekran = string.Join("\n", satirlar);
            if (ekran != sonEkran)
                Yaz(sonEkran = ekran);
        }

        static IEnumerable<ToolbarItem> AracCubugu(Page sayfa) =>
            sayfa.ToolbarItems.Concat(sayfa.Parent is NavigationPage gezinme ? gezinme.ToolbarItems : Enumerable.Empty<ToolbarItem>());

        void Ciz(Element eleman, string on, List<string> satirlar)
        {
            if (eleman is VisualElement gorsel && !gorsel.IsVisible)
                return;
            if (eleman is View gorunum && gorunum.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                on = "> ";
            if (eleman is View v && Registrar.Registered.GetHandlerType(v.GetType()) is Type rendererTuru)
            {
                if (!rendererlar.TryGetValue(v, out var renderer))
                {
                    rendererlar[v] = renderer = (IRenderer)Activator.CreateInstance(rendererTuru);
                    renderer.ElemanVer(v);
                }
                satirlar.Add(on + renderer.Yerel);
            }
            var metin = eleman switch
            {
                Label l => l.Text,
                InputView g => "[" + (string.IsNullOrEmpty(g.Text) ? g.Placeholder : g.Text) + "]",
                Button b => "(" + b.Text + ")",
                Image r => "<resim " + (r.Source as FileImageSource)?.File + (r.Source as UriImageSource)?.Uri + ">",
                ActivityIndicator a when a.IsRunning => "(yükleniyor...)",
                _ => null,
            };
            if (!string.IsNullOrEmpty(metin))
                satirlar.Add(on + metin);
            foreach (var cocuk in eleman.LogicalChildren)
                Ciz(cocuk, on, satirlar);
        }

        IEnumerable<Element> Gorunenler(Element eleman)
        {
            if (eleman is VisualElement gorsel && !gorsel.IsVisible)
                yield break;
            yield return eleman;
            foreach (var cocuk in eleman.LogicalChildren)
                foreach (var e in Gorunenler(cocuk))
                    yield return e;
        }

        void Yazdir(string arguman)
        {
            var sayfa = Gosterilen();
            var parcalar = arguman.Split(' ', 2);
            var alan = sayfa.FindByName(parcalar[0]) as InputView;
            var metin = parcalar.Length > 1 ? parcalar[1] : "";
            if (alan == null)
            {
                alan = Gorunenler(sayfa).OfType<InputView>().FirstOrDefault(g => !string.IsNullOrEmpty(g.Placeholder) && arguman.StartsWith(g.Placeholder));
                metin = alan == null ? "" : arguman.Substring(alan.Placeholder.Length).Trim();
            }
            if (alan == null)
                Yaz("? yazılacak alan yok: " + parcalar[0]);
            else
                alan.Text = metin;
        }

        void Dokun(string metin)
        {
            var sayfa = Gosterilen();
            if (AracCubugu(sayfa).FirstOrDefault(o => o.Text == metin) is IMenuItemController oge)
            {
                oge.Activate();
                return;
            }
            string Metni(Element e) => e switch { Label l => l.Text, Button b => b.Text, _ => null };
            var adaylar = Gorunenler(sayfa).Where(e => Metni(e) != null).ToList();
            var hedef = adaylar.FirstOrDefault(e => Metni(e) == metin) ?? adaylar.FirstOrDefault(e => Metni(e).Contains(metin));
            for (var e = hedef; e != null; e = e.Parent)
            {
                if (e is Button dugme)
                {
                    dugme.SendClicked();
                    return;
                }
                if (e is View gorunum && gorunum.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer dokunma)
                {
                    dokunma.SendTapped(gorunum);
                    return;
                }
            }
            Yaz("? dokunulacak bir şey yok: " + metin);
        }

        /// <summary>
        /// Only a popup or a pushed page is popped. Under Xamarin.Forms on Android, the back button
        /// asks the page's OnBackButtonPressed first, and at the root it closes the activity. Here
        /// neither happens, and at the root nothing happens at all.
        /// </summary>
        void Geri()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
            else if (aktivite?.Uygulama?.MainPage is NavigationPage gezinme && gezinme.StackDepth > 1)
                gezinme.PopAsync();
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            ana.Durdur();
        }
    }
}
