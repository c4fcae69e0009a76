using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using YazarlarSairler.Cons;
using YazarlarSairler.Services;
using YazarlarSairler.Views;

namespace YazarlarSairler.Data
{
    public class islem
    {
        /// <summary>
        /// Posts the feedback form. GeriBildirimPage waits on the main thread until gonderildi is
        /// true, so it is set on every path before the task ends, with islem_durumu telling
        /// whether the API took the message.
        /// </summary>
        public static async Task GeriBildirimGonder(string konu, string mesaj, string eposta)
        {
            try
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "eposta", eposta },
                    { "konu", konu },
                    { "mesaj", mesaj },
                });
                var result = await SairlerApiService.DataGonder(wsAdres.GeriBildirimGonder, form, wsAdres.token);
                GeriBildirimPage.islem_durumu = (bool?)JObject.Parse(result)["durum"] == true;
            }
            catch (Exception)
            {
                GeriBildirimPage.islem_durumu = false;
            }
            GeriBildirimPage.gonderildi = true;
        }
    }
}
