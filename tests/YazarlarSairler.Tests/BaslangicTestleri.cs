/*
 * Checks start-up: the splash page comes before the home page, saved favourite ids are loaded, a
 * device without network shows the connection page until the network returns, and pages end with
 * the ad line.
 */
using Xunit;

namespace YazarlarSairler.Tests
{
    public class BaslangicTestleri(ApiOrtami api) : CihazTesti(api)
    {
        const string AnaSayfa = "== Edebi Kişiler Ve Eserleri ==\nmenü: Favori Kişilerim | Favori Eserlerim | Geri Bildirim\n[Yazar, Şair, Eser, ...]\n(Ara)\n" + Reklam;

        [Fact]
        public void Acilis_splashten_ana_sayfaya_gecer_ve_favorileri_okur()
        {
            // The trailing separators leave an empty last entry, which the assertions below show
            // is dropped: "3|1|" gives {"3","1"}.
            Helpers.Settings.FavoriKisiler = "3|1|";
            Helpers.Settings.FavoriEserler = "2|";
            var cikti = Cihaz.Baslat();
            // The splash title is empty, hence the two spaces between the equals signs.
            Assert.StartsWith("==  ==\nEdebi Kişiler Ve Eserleri\n(yükleniyor...)\n", cikti);
            Assert.Equal(AnaSayfa, Cihaz.Ekran);
            Assert.Equal(new[] { "3", "1" }, App.f_kisiler);
            Assert.Equal(new[] { "2" }, App.f_eserler);
        }

        [Fact]
        public void Ag_yokken_baglanti_sayfasi_gelince_splash_ve_ana_sayfa()
        {
            const string BaglantiSayfasi = "== Bağlantı Sorunu ==\n<resim oops.png>\nİnternet Erişimi Sırasında Bir Sorun Oluştu! Lütfen Internet Bağlantınızı kontrol ediniz...";
            Cihaz.Baslat(agAcik: false);
            Assert.Equal(BaglantiSayfasi, Cihaz.Ekran);
            Assert.StartsWith("==  ==\nEdebi Kişiler Ve Eserleri", Cihaz.Komut("ag acik"));
            Assert.Equal(AnaSayfa, Cihaz.Ekran);
            // Losing the network later, on the feedback page, brings the connection page back.
            Komutlar("dokun Geri Bildirim", "ag kapali");
            Assert.Equal(BaglantiSayfasi, Cihaz.Ekran);
        }

        [Fact]
        public void Her_sayfanin_reklamini_AdViewRenderer_cizer()
        {
            Cihaz.Baslat();
            Assert.EndsWith(Reklam, Cihaz.Ekran);
            Cihaz.Komut("dokun Geri Bildirim");
            Assert.StartsWith("== Geri Bildirim ==", Cihaz.Ekran);
            Assert.EndsWith(Reklam, Cihaz.Ekran);
        }
    }
}
