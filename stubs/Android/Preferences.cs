// Stand-in for Mono.Android's shared preferences (Android.Content.ISharedPreferences and its editor,
// Android.Preferences.PreferenceManager): the default preferences are kept, as Android keeps them,
// in an XML map file, here preferences.xml in the app's files folder (DeviceSettings.FilesFolder).
// Apply writes the file at once (Android writes it in the background).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>
        /// Each call gives a new object over the same file; Android returns one cached instance per
        /// file.
        /// </summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => new FilePreferences();

        sealed class FilePreferences : ISharedPreferences
        {
            static readonly object Gate = new object();

            static string FilePath => Path.Combine(DeviceSettings.FilesFolder, "preferences.xml");

            public string GetString(string key, string defValue)
            {
                lock (Gate) return Load().TryGetValue(key, out var value) ? value : defValue;
            }

            public ISharedPreferencesEditor Edit() => new Editor();

            static Dictionary<string, string> Load() => File.Exists(FilePath)
                ? XDocument.Load(FilePath).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
                : new Dictionary<string, string>();

            sealed class Editor : ISharedPreferencesEditor
            {
                readonly Dictionary<string, string> _puts = new Dictionary<string, string>();

                public ISharedPreferencesEditor PutString(string key, string value)
                {
                    // A null value is written as an empty element and reads back as an empty
                    // string; Android removes the key instead.
                    _puts[key] = value;
                    return this;
                }

                public void Apply()
                {
                    lock (Gate)
                    {
                        var map = Load();
                        foreach (var put in _puts)
                            map[put.Key] = put.Value;
                        Directory.CreateDirectory(DeviceSettings.FilesFolder);
                        new XDocument(new XElement("map", map.Select(p => new XElement("string", new XAttribute("name", p.Key), p.Value))))
                            .Save(FilePath);
                    }
                }
            }
        }
    }
}
