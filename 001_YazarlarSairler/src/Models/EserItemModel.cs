/*
 * A work in a person's eserler list, as the API's JSON gives it.
 */
namespace YazarlarSairler.Models
{
    public class EserItemModel
    {
        public string eser_id { get; set; }
        public string adi { get; set; }
        public string resim_url { get; set; }
    }
}
