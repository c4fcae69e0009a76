/*
 * The shape of the person reply: KisiDetayrootObject holds the KisiDetay list, and
 * KisiDetayViewModel takes its first entry, strips the HTML from biyografi and kisa_biyografi and
 * shows eserler.
 */
using System.Collections.Generic;

namespace YazarlarSairler.Models
{
    public class KisiItemModel
    {
        public string isim { get; set; }
        public string resim_url { get; set; }
        public string tam_aciklama { get; set; }
        public string biyografi { get; set; }
        public string kisa_biyografi { get; set; }
        public string biyografi_kisa { get; set; }
        public string biyografi_uzun { get; set; }
        public List<EserItemModel> eserler { get; set; }
    }
    public class KisiDetayrootObject
    {
        public List<KisiItemModel> KisiDetay { get; set; }
    }
}
