using System;
using Xunit;

namespace YazarlarSairler.Tests
{
    public class DetayTestleri(ApiOrtami api) : CihazTesti(api)
    {
        [Fact]
        public void Kisi_sayfasi_biyografi_popup_ve_eserleri_gosterir()
        {
            Cihaz.Baslat();
            Komutlar("yaz arancak_kelime yunus", "dokun Ara", "dokun Yunus Emre");
            Assert.StartsWith("== Yunus Emre ==\naraç: Favori Kişilere Ekle\n<resim yunus_emre.jpg>\n13. yüzyılda yaşamış Türk halk ve tasavvuf şairi.\nYunus Emre, 1240", Cihaz.Ekran);
            Assert.Contains("sade Türkçe ile", Cihaz.Ekran);
            // The cut biography ends in "..." from the API's 300-character short form, followed by
            // the read-more link and the works list.
            Assert.Contains("söyledikleri...\n> Tüm Biyografiyi Oku ->\nESERLERİ\n> <resim divan.jpg>\n> Yunus Emre Divanı\n", Cihaz.Ekran);
            Cihaz.Komut("dokun Tüm Biyografiyi Oku ->");
            Assert.EndsWith("okunmuştur.\nMezarının yeri bugün de tartışılır; birçok şehirde onun adına bir makam bulunur.\n> KAPAT", Cihaz.Ekran);
            Cihaz.Komut("dokun KAPAT");
            Assert.StartsWith("== Yunus Emre ==", Cihaz.Ekran);
            Cihaz.Komut("dokun Yunus Emre Divanı");
            Assert.StartsWith("== Yunus Emre Divanı ==", Cihaz.Ekran);

            // Three backs return from the work page through the person page and the results to the
            // home page before a new search.
            Komutlar("geri", "geri", "geri", "yaz arancak_kelime namık", "dokun Ara", "dokun Namık Kemal");
            Assert.Contains("Namık Kemal (1840-1888), Tekirdağ'da doğdu.\nGazeteci, şair ve yazar olarak \"vatan\" ve \"hürriyet\" kavramlarını edebiyata taşıdı.\nESERLERİ\n> <resim intibah.jpg>\n> İntibah\n", Cihaz.Ekran);
            // Namık Kemal's biography is 300 characters or fewer, so no read-more link appears.
            Assert.DoesNotContain("Oku ->", Cihaz.Ekran);
        }

        [Fact]
        public void Eser_sayfasi_yazar_aciklama_ve_ozet_gosterir()
        {
            Cihaz.Baslat();
            Komutlar("yaz arancak_kelime intibah", "dokun Ara", "dokun İntibah");
            Assert.StartsWith("== İntibah ==\naraç: Favori Eserlere Ekle\n<resim intibah.jpg>\n> Yazarı :\n> Namık Kemal\n> Türk edebiyatının ilk edebi romanı sayılır.\n> 1876'da yayımlanmıştır.\nAli Bey, varlıklı", Cihaz.Ekran);
            Assert.Contains("Ali Bey'i yıkıma sürükler.\nSonu...\n> Tüm Özeti Oku ->\n", Cihaz.Ekran);
            Cihaz.Komut("dokun Tüm Özeti Oku ->");
            Assert.EndsWith("Ali Bey'in uyanışı, romana adını veren \"intibah\"tır.\n> KAPAT", Cihaz.Ekran);
            Cihaz.Komut("geri");
            Cihaz.Komut("dokun Namık Kemal");
            Assert.StartsWith("== Namık Kemal ==", Cihaz.Ekran);

            Komutlar("geri", "geri", "geri", "yaz arancak_kelime madonna", "dokun Ara", "dokun Kürk Mantolu Madonna");
            // This summary is short, so its text runs straight into the ad line with no link
            // between.
            Assert.Contains("> 1943'te yayımlanmış bir romandır.\nRaif Efendi'nin Berlin'de tanıştığı Maria Puder'e duyduğu sevgiyi anlatır.\n" + Reklam, Cihaz.Ekran);
            Assert.DoesNotContain("Oku ->", Cihaz.Ekran);
        }

        [Fact]
        public void Api_cevap_vermezse_sayfalar_bos_kalir_cokmez()
        {
            Cihaz.Baslat();
            Komutlar("yaz arancak_kelime namık", "dokun Ara", "dokun Namık Kemal");
            // The API address now ends in a path no route serves; finally restores it because
            // later tests share the collection's API.
            Environment.SetEnvironmentVariable("YAZARLAR_API", Api.Adres + "yok/");
            try
            {
                // Each inner array is one command sequence, run in order, reaching a work page, a
                // person page and the search.
                foreach (var komutlar in new[] { new[] { "dokun İntibah" }, new[] { "geri", "geri", "dokun Namık Kemal" }, new[] { "geri", "geri", "dokun Ara" } })
                {
                    var cikti = Komutlar(komutlar);
                    Assert.DoesNotContain("uygulama hatası", cikti);
                    Assert.DoesNotContain("(yükleniyor...)", Cihaz.Ekran);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("YAZARLAR_API", Api.Adres);
            }
        }
    }
}
