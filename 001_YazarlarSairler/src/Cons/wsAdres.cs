using System;

namespace YazarlarSairler.Cons
{
    /// <summary>
    /// The web API's addresses, built on the base address in the setting YAZARLAR_API.
    /// </summary>
    public static class wsAdres
    {
        public static string token = "YazarlarSairlerMobil";

        static string adres => (Environment.GetEnvironmentVariable("YAZARLAR_API") ?? "http://localhost:5080/").TrimEnd('/') + "/";

        /// <summary>
        /// A null kelime makes Uri.EscapeDataString throw.
        /// </summary>
        public static string Ara(string kelime) => adres + "ara?kelime=" + Uri.EscapeDataString(kelime);
        public static string KisiGetir(string id) => adres + "kisi?id=" + Uri.EscapeDataString(id);
        public static string EserGetir(string id) => adres + "eser?id=" + Uri.EscapeDataString(id);
        public static string FavorileriGetir(string tur, string idler) => adres + "favoriler?tur=" + tur + "&idler=" + Uri.EscapeDataString(idler);
        public static string GeriBildirimGonder => adres + "geribildirim";
    }
}
