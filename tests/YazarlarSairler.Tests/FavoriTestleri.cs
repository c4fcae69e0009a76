/*
 * Follows favourites through a session: toolbar items add and remove people and works, the
 * favourite lists show them in the order added, and a new device on the same settings file still
 * finds them.
 */
using Android;
using Xunit;

namespace YazarlarSairler.Tests
{
    public class FavoriTestleri(ApiOrtami api) : CihazTesti(api)
    {
        [Fact]
        public void Yildiz_favorilere_ekler_listeler_kaldirir_ve_yeniden_acilista_kalir()
        {
            Cihaz.Baslat();
            Assert.Contains("Favoriye eklenmiş herhangi bir kayıt bulunamadı!", Cihaz.Komut("dokun Favori Kişilerim"));
            Komutlar("geri", "yaz arancak_kelime yunus", "dokun Ara", "dokun Yunus Emre");
            // After adding, the toolbar item turns into its remove form.
            Assert.Contains("araç: Favori Kişilerden Kaldır", Cihaz.Komut("dokun Favori Kişilere Ekle"));
            Komutlar("geri", "dokun Yunus Emre Divanı", "dokun Favori Eserlere Ekle", "geri", "geri");
            Komutlar("yaz arancak_kelime sabahattin", "dokun Ara", "dokun Sabahattin Ali", "dokun Favori Kişilere Ekle");
            Komutlar("dokun Kuyucaklı Yusuf", "dokun Favori Eserlere Ekle", "geri", "geri", "geri");

            Cihaz.Komut("dokun Favori Kişilerim");
            Assert.Contains("== Favori Kişileriniz ==\n> <resim yunus_emre.jpg>\n> Yunus Emre\n> Şair\n> <resim sabahattin_ali.jpg>\n> Sabahattin Ali\n> Yazar\n", Cihaz.Ekran);
            Komutlar("dokun Yunus Emre", "dokun Favori Kişilerden Kaldır", "geri");
            Assert.StartsWith("== Favori Kişileriniz ==\n> <resim sabahattin_ali.jpg>\n> Sabahattin Ali\n> Yazar\n" + Reklam, Cihaz.Ekran);
            // Only Sabahattin Ali remains, so the saved list holds one id with its trailing
            // separator.
            Assert.Equal("3|", Helpers.Settings.FavoriKisiler);

            // CrossSettings.FilePath is left as is, so the second device reads the first one's
            // saved favourites.
            Cihaz.Dispose();
            using var yeniden = new Cihaz(typeof(Droid.MainActivity).Assembly);
            yeniden.Baslat();
            yeniden.Komut("dokun Favori Eserlerim");
            Assert.Contains("== Favori Eserleriniz ==\n> <resim divan.jpg>\n> Yunus Emre Divanı\n> Yunus Emre\n> <resim kuyucakli_yusuf.jpg>\n> Kuyucaklı Yusuf\n> Sabahattin Ali\n", yeniden.Ekran);
            Assert.Equal(new[] { "3" }, App.f_kisiler);
        }
    }
}
