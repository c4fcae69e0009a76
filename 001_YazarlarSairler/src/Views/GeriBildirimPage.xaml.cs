/*
 * Collects feedback: the send handler checks email, subject and message in turn, stopping at the
 * first failed check with an alert. It then hides the form, shows the sending indicator and calls
 * Data.islem.GeriBildirimGonder on the main thread. The static flags gonderildi and islem_durumu
 * are shared state: the handler waits until gonderildi is true, then reads islem_durumu to choose
 * the success or failure alert, and finally resets both and shows the form again.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace YazarlarSairler.Views
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class GeriBildirimPage : ContentPage
    {
        /// <summary>
        /// Static, so shared by every page instance; both are cleared before each send and again
        /// after its result is shown.
        /// </summary>
        public static bool gonderildi = false, islem_durumu = false;
        public GeriBildirimPage()
        {
            InitializeComponent();
            Gonderiliyor.IsVisible = false;
        }

        private async void btnGonder_Clicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtEposta.Text))
            {
                if (!Regex.IsMatch(txtEposta.Text, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
                {
                    await DisplayAlert("Mail Adresi Hatalı", "Lütfen Mail Adresinizi Kontrol Ediniz.", "Tamam");
                    return;
                }
            }
            else
            {
                await DisplayAlert("E-posta Bilgisi Boş!", "E-posta adresinizi doldurunuz", "Tamam");
                return;
            }
            if (string.IsNullOrEmpty(txtKonu.Text))
            {
                await DisplayAlert("Konu Bilgisi Boş!", "Geri Bildirim Konu bilgisini doldurunuz", "Tamam");
                return;
            }
            if (string.IsNullOrEmpty(txtMesaj.Text))
            {
                await DisplayAlert("Geri Bildirim Mesaj Bilgisi Boş!", "Geri Bildirim Mesaj bilgisini doldurunuz", "Tamam");
                return;
            }
#pragma warning disable CS4014
            Task.Run(async () =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Clearing the flags first keeps a previous send's true values from ending the
                    // wait at once.
                    Form.IsVisible = islem_durumu = gonderildi = false;
                    Gonderiliyor.IsVisible = true;
                    await Data.islem.GeriBildirimGonder(txtKonu.Text, txtMesaj.Text, txtEposta.Text);

                    do
                    {
                    }
                    while (!gonderildi);
                    if (islem_durumu)
                    {
                        await DisplayAlert("Geri Bildirim Gönderildi", "Geri Bildiriminiz tarafımıza iletilmiştir. Katkılarınız için teşekkür ederiz.", "Tamam");
                        // Fields are cleared only on success, so a failed message can be resent as
                        // typed.
                        txtEposta.Text = txtKonu.Text = txtMesaj.Text = "";
                    }
                    else
                    {
                        await DisplayAlert("Geri Bildirim Gönderilemedi", "Geri Bildiriminiz tarafımıza iletilirken bir sorun oluştu. Lütfen Tekrar Deneyiniz.", "Tamam");
                    }
                    Gonderiliyor.IsVisible = islem_durumu = gonderildi = false;
                    Form.IsVisible = true;
                });


            });
#pragma warning restore CS4014
        }
    }
}
