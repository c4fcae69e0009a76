/*
 * Checks the feedback form: a send that cannot reach the API keeps what was typed, a successful
 * send resets the form and appends the message to the API's feedback file, and each missing or
 * malformed field is reported without sending.
 */
using System;
using System.IO;
using Xunit;

namespace YazarlarSairler.Tests
{
    public class GeriBildirimTestleri(ApiOrtami api) : CihazTesti(api)
    {
        [Fact]
        public void Gonderilen_geri_bildirim_APIye_ulasir_ulasmazsa_form_kalir()
        {
            Cihaz.Baslat();
            Komutlar("dokun Geri Bildirim", "yaz txtEposta okur@ornek.com", "yaz txtKonu Öneri", "yaz txtMesaj Çok güzel bir uygulama");
            // The address now points at port 1 on loopback, away from the API; finally restores it
            // for the second send and later tests.
            Environment.SetEnvironmentVariable("YAZARLAR_API", "http://127.0.0.1:1/");
            try
            {
                Assert.Contains("! Geri Bildirim Gönderilemedi:", Cihaz.Komut("dokun Gönder"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("YAZARLAR_API", Api.Adres);
            }
            Assert.Contains("[okur@ornek.com]\nGeri Bildirim Konunuz :\n[Öneri]\nGeri Bildirim Mesajınız :\n[Çok güzel bir uygulama]\n(Gönder)", Cihaz.Ekran);

            Assert.Contains("! Geri Bildirim Gönderildi:", Cihaz.Komut("dokun Gönder"));
            Assert.Contains("[E-posta Adresiniz]\nGeri Bildirim Konunuz :\n[Konu]\nGeri Bildirim Mesajınız :\n[]\n(Gönder)", Cihaz.Ekran);
            // The line starts with the server's date and time, so only its end is compared.
            Assert.EndsWith(" okur@ornek.com | Öneri | Çok güzel bir uygulama" + Environment.NewLine, File.ReadAllText(Api.GeriBildirimDosyasi));
        }

        [Fact]
        public void Eksik_ya_da_hatali_alan_uyari_verir_ve_gondermez()
        {
            Cihaz.Baslat();
            // All tests in the collection share this file, so the check compares with its earlier
            // content rather than with an empty file.
            var onceki = File.ReadAllText(Api.GeriBildirimDosyasi);
            Cihaz.Komut("dokun Geri Bildirim");
            Assert.Contains("! E-posta Bilgisi Boş!:", Cihaz.Komut("dokun Gönder"));
            Assert.Contains("! Mail Adresi Hatalı:", Komutlar("yaz txtEposta okur.ornek.com", "dokun Gönder"));
            Assert.Contains("! Konu Bilgisi Boş!:", Komutlar("yaz txtEposta okur@ornek.com", "dokun Gönder"));
            Assert.Contains("! Geri Bildirim Mesaj Bilgisi Boş!:", Komutlar("yaz txtKonu Öneri", "dokun Gönder"));
            Assert.Equal(onceki, File.ReadAllText(Api.GeriBildirimDosyasi));
        }
    }
}
