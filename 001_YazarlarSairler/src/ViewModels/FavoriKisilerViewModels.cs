/*
 * Lists the favourites through SonuclarViewModel's loading. The saved ids for FavorilerPage.tur
 * are joined into the "3|7|" form and sent to the favourites address. An empty list gives a null
 * address, so nothing is fetched and sonuc_bos is set at once.
 */
using System.Linq;
using YazarlarSairler.Cons;
using YazarlarSairler.Views;

namespace YazarlarSairler.ViewModels
{
    /// <summary>
    /// The favourite persons when FavorilerPage.tur is "0", else the favourite works.
    /// </summary>
    public class FavoriKisilerViewModels : SonuclarViewModel
    {
        public FavoriKisilerViewModels() : base(FavorilerAdresi())
        {
        }

        static string FavorilerAdresi()
        {
            var idler = FavorilerPage.tur == "0" ? App.f_kisiler : App.f_eserler;
            if (idler.Count == 0)
            {
                return null;
            }
            return wsAdres.FavorileriGetir(FavorilerPage.tur, string.Concat(idler.Select(id => id + "|")));
        }
    }
}
