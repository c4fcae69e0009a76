using System.Collections.Generic;

namespace YazarlarSairler.ApiModels
{
    /// <summary>
    /// One row of a search or favourites answer: tur "0" is a person, any other a work.
    /// </summary>
    public class AramaSonucModel
    {
        public string tur { get; set; }
        public string id { get; set; }
        public string baslik { get; set; }
        public string alt_aciklama { get; set; }
        public string resim_url { get; set; }
    }
    public class AramaSonucrootObject
    {
        public List<AramaSonucModel> Sonuclar { get; set; }
    }
}
