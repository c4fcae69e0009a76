/*
 * Checks the search flow on a running device and the HTML cleaner: a two-letter query is refused,
 * matching people are listed before matching works, a query with no match shows the empty message,
 * and tapping a result opens its page.
 */
using Xunit;
using YazarlarSairler.Cleaner;

namespace YazarlarSairler.Tests
{
    public class AramaTestleri(ApiOrtami api) : CihazTesti(api)
    {
        [Fact]
        public void Arama_kisileri_ve_eserleri_listeler_secilen_acilir()
        {
            Cihaz.Baslat();
            Assert.Contains("! Hata: Lütfen en az 3 karakter giriniz [Anladım]", Komutlar("yaz arancak_kelime ab", "dokun Ara"));
            Komutlar("yaz arancak_kelime emre", "dokun Ara");
            // People come first because the API's /ara puts kisiler results ahead of eserler; each
            // result prints as picture, title and subtitle.
            Assert.Equal("== Arama Sonuçları ==\n> <resim yunus_emre.jpg>\n> Yunus Emre\n> Şair\n> <resim divan.jpg>\n> Yunus Emre Divanı\n> Yunus Emre\n" + Reklam, Cihaz.Ekran);
            Komutlar("geri", "yaz arancak_kelime xyzq", "dokun Ara");
            Assert.Contains("Aradığınız kelimeye uygun bir sonuç bulunamadı!", Cihaz.Ekran);
            Komutlar("geri", "yaz arancak_kelime intibah", "dokun Ara", "dokun İntibah");
            Assert.StartsWith("== İntibah ==", Cihaz.Ekran);
        }

        [Fact]
        public void HTMLCleaner_etiketleri_siler_satir_sonlarini_ve_varliklari_cevirir()
        {
            // Entities are decoded, and <br/>, <BR> and the border between two paragraphs all
            // become line breaks.
            Assert.Equal("Türkçe \"şiir\"\nikinci\nüçüncü\ndördüncü",
                HTMLCleaner.ForAllHTML("<p><b>T&uuml;rk&ccedil;e</b> &quot;şiir&quot;<br/>ikinci</p><p>üçüncü<BR>dördüncü</p>"));
            Assert.Null(HTMLCleaner.ForAllHTML(null));
        }
    }
}
