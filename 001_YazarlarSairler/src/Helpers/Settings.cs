using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace YazarlarSairler.Helpers
{
    /// <summary>
    /// The favourites, each an id list such as "3|7|", kept on the device across restarts.
    /// </summary>
    public static class Settings
    {
        private static ISettings AppSettings => CrossSettings.Current;

        public static string FavoriKisiler
        {
            get => AppSettings.GetValueOrDefault(nameof(FavoriKisiler), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(FavoriKisiler), value);
        }

        public static string FavoriEserler
        {
            get => AppSettings.GetValueOrDefault(nameof(FavoriEserler), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(FavoriEserler), value);
        }
    }
}
