// Stand-in for Plugin.Settings (no registry here serves it): string settings kept in a JSON file,
// read and written on every call, so that they outlive a restart. FilePath picks the file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static string FilePath { get; set; } = Path.Combine(AppContext.BaseDirectory, "settings.json");

        public static ISettings Current { get; } = new FileSettings();

        class FileSettings : ISettings
        {
            static Dictionary<string, string> Read() => File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();

            public string GetValueOrDefault(string key, string defaultValue) =>
                Read().TryGetValue(key, out var value) ? value : defaultValue;

            public bool AddOrUpdateValue(string key, string value)
            {
                var values = Read();
                values[key] = value;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
                return true;
            }
        }
    }
}
