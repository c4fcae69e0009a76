/*
 * Holds one work's detail as read from the web service reply, plus a root wrapper whose EserDetay
 * list the detail view model reads only the first item of.
 */
using System.Collections.Generic;

namespace YazarlarSairler.Models
{
    public class EserDetayModel
    {
        public string yazar_isim { get; set; }
        public string yazar_id { get; set; }
        public string eser_id { get; set; }
        public string adi { get; set; }
        public string ozet { get; set; }
        public string kisa_ozet { get; set; }
        public string ozet_kisa { get; set; }
        public string ozet_uzun { get; set; }
        /// <summary>
        /// The description's paragraphs, one list item each.
        /// </summary>
        public List<string> aciklama { get; set; }
        /// <summary>
        /// Derived, not stored: "false" only when ozet_kisa is exactly "1"; any other value, null
        /// included, gives "true".
        /// </summary>
        public string ozet_gorunme { get { 
            if (ozet_kisa=="1")
            {
                return "false";
            }
            else
            {
                return "true";
            }
            } }
        public string resim_url { get; set; }
        public string resim_aciklama { get; set; }
    }
    public class EserDetayrootObject
    {
        public List<EserDetayModel> EserDetay { get; set; }
        public string Baslik { get; set; }
    }
}
