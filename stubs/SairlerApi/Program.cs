// Stand-in for the app's web API: answers the app's requests from its own small data file
// (veri.json), on loopback only, and keeps each feedback message in a file.
// Usage: dotnet run --project stubs/SairlerApi -- [port] [feedback file]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

SairlerApi.Sunucu.Olustur(args).Run();

namespace SairlerApi
{
    public record Kisi(string id, string isim, string meslek, string resim_url, string tam_aciklama, string biyografi);
    public record Eser(string id, string kisi_id, string adi, string resim_url, string resim_aciklama, string[] aciklama, string ozet);
    public record Veri(Kisi[] kisiler, Eser[] eserler);

    public static class Sunucu
    {
        static readonly CompareInfo Turkce = new CultureInfo("tr-TR").CompareInfo;

        /// <summary>args: the port (else that of YAZARLAR_API, else 5080; 0 takes a free one) and the feedback file.</summary>
        public static WebApplication Olustur(string[] args)
        {
            var port = args.Length > 0 ? args[0] : new Uri(Environment.GetEnvironmentVariable("YAZARLAR_API") ?? "http://localhost:5080/").Port.ToString();
            var dosya = Path.GetFullPath(args.Length > 1 ? args[1] : "geribildirimler.txt");
            var veri = JsonSerializer.Deserialize<Veri>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "veri.json")));

            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Logging.ClearProviders();
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();

            app.Use(async (istek, sonraki) =>
            {
                if (string.IsNullOrEmpty(istek.Request.Headers["token"]))
                    istek.Response.StatusCode = StatusCodes.Status401Unauthorized;
                else
                    await sonraki();
            });

            Kisi Yazar(Eser e) => veri.kisiler.First(k => k.id == e.kisi_id);
            object Sonuc(Kisi k) => new { tur = "0", k.id, baslik = k.isim, alt_aciklama = k.meslek, k.resim_url };
            object EserSonucu(Eser e) => new { tur = "1", e.id, baslik = e.adi, alt_aciklama = Yazar(e).isim, e.resim_url };

            app.MapGet("/ara", (string kelime) => new
            {
                Sonuclar = veri.kisiler.Where(k => Icerir(k.isim, kelime)).Select(Sonuc)
                    .Concat(veri.eserler.Where(e => Icerir(e.adi, kelime)).Select(EserSonucu)),
            });

            app.MapGet("/favoriler", (string tur, string idler) => new
            {
                Sonuclar = idler.Split('|', StringSplitOptions.RemoveEmptyEntries)
                    .Select(id => tur == "0"
                        ? veri.kisiler.Where(k => k.id == id).Select(Sonuc).FirstOrDefault()
                        : veri.eserler.Where(e => e.id == id).Select(EserSonucu).FirstOrDefault())
                    .Where(s => s != null),
            });

            app.MapGet("/kisi", (string id) => veri.kisiler.FirstOrDefault(k => k.id == id) is Kisi k
                ? Results.Json(new
                {
                    KisiDetay = new[]
                    {
                        new
                        {
                            kisi_id = k.id, k.isim, k.resim_url, k.tam_aciklama, k.biyografi,
                            kisa_biyografi = Kisa(k.biyografi), biyografi_kisa = KisaMi(k.biyografi), biyografi_uzun = UzunMu(k.biyografi),
                            eserler = veri.eserler.Where(e => e.kisi_id == k.id).Select(e => new { eser_id = e.id, e.adi, e.resim_url }),
                        },
                    },
                })
                : Results.NotFound());

            app.MapGet("/eser", (string id) => veri.eserler.FirstOrDefault(e => e.id == id) is Eser e
                ? Results.Json(new
                {
                    Baslik = e.adi,
                    EserDetay = new[]
                    {
                        new
                        {
                            eser_id = e.id, e.adi, yazar_id = e.kisi_id, yazar_isim = Yazar(e).isim, e.resim_url, e.resim_aciklama, e.aciklama,
                            e.ozet, kisa_ozet = Kisa(e.ozet), ozet_kisa = KisaMi(e.ozet), ozet_uzun = UzunMu(e.ozet),
                        },
                    },
                })
                : Results.NotFound());

            app.MapPost("/geribildirim", async (HttpRequest istek) =>
            {
                var form = await istek.ReadFormAsync();
                var mesaj = $"{DateTime.Now:yyyy-MM-dd HH:mm} {form["eposta"]} | {form["konu"]} | {form["mesaj"]}";
                File.AppendAllText(dosya, mesaj + Environment.NewLine);
                Console.WriteLine("geri bildirim: " + mesaj);
                return new { durum = true };
            });
            return app;
        }

        static bool Icerir(string metin, string kelime) => Turkce.IndexOf(metin, kelime, CompareOptions.IgnoreCase) >= 0;

        // A text over 300 characters is shown in its short form, its first 300 and "...".
        static string Kisa(string metin) => metin.Length > 300 ? metin[..300] + "..." : metin;
        static string KisaMi(string metin) => metin.Length > 300 ? "true" : "false";
        static string UzunMu(string metin) => metin.Length > 300 ? "false" : "true";
    }
}
