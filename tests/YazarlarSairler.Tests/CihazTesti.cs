using System;
using System.IO;
using System.Linq;
using Android;
using Microsoft.AspNetCore.Builder;
using Plugin.Settings;
using SairlerApi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace YazarlarSairler.Tests
{
    /// <summary>The API stand-in, on a free loopback port, for all the tests.</summary>
    public sealed class ApiOrtami : IDisposable
    {
        readonly WebApplication api;

        public ApiOrtami()
        {
            // Port "0" lets the server take a free port; GeriBildirimDosyasi is already set here
            // because auto-property initializers run before the constructor body.
            api = Sunucu.Olustur(new[] { "0", GeriBildirimDosyasi });
            api.StartAsync().GetAwaiter().GetResult();
            // The trailing slash makes a base address that tests can append a path to, as
            // DetayTestleri does with "yok/".
            Adres = api.Urls.Single() + "/";
            Environment.SetEnvironmentVariable("YAZARLAR_API", Adres);
        }

        public string Adres { get; }
        public string GeriBildirimDosyasi { get; } = Path.GetTempFileName();

        public void Dispose()
        {
            api.StopAsync().GetAwaiter().GetResult();
            File.Delete(GeriBildirimDosyasi);
        }
    }

    [CollectionDefinition("cihaz")]
    public class CihazKoleksiyonu : ICollectionFixture<ApiOrtami> { }

    /// <summary>Each test gets a settings file of its own and a device that runs the app.</summary>
    [Collection("cihaz")]
    public abstract class CihazTesti : IDisposable
    {
        protected const string Reklam = "reklam: FullBanner 468x60 ca-app-pub-0000000000000000/0000000000 (istendi)";
        protected readonly ApiOrtami Api;
        protected readonly Cihaz Cihaz = new Cihaz(typeof(Droid.MainActivity).Assembly);

        protected CihazTesti(ApiOrtami api)
        {
            Api = api;
            // A new Guid name per test keeps saved favourites from leaking between tests; Dispose
            // deletes the file.
            CrossSettings.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        }

        /// <summary>Runs the commands in order; returns what the last one printed.</summary>
        protected string Komutlar(params string[] komutlar)
        {
            var cikti = "";
            foreach (var komut in komutlar)
                cikti = Cihaz.Komut(komut);
            return cikti;
        }

        public void Dispose()
        {
            Cihaz.Dispose();
            File.Delete(CrossSettings.FilePath);
        }
    }
}
