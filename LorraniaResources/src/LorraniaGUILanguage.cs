using System;
using System.Collections.Generic;
using System.IO;

namespace Lorrania.Resources
{
    /// <summary>
    /// The texts the screens and reports show, looked up by section and key in the text store
    /// GUIText.txt that is embedded in this assembly (one "section|key=text" line per entry).
    /// </summary>
    public static class LorraniaGUILanguage
    {
        private static readonly Dictionary<string, string> _texts = Load();

        /// <summary>
        /// Returns the text stored for section and key, or the key itself where the store has none.
        /// </summary>
        public static string GetGUIText(string section, string key)
        {
            string text;
            return _texts.TryGetValue(section + "|" + key, out text) ? text : key;
        }

        private static Dictionary<string, string> Load()
        {
            var texts = new Dictionary<string, string>(StringComparer.Ordinal);
            using (Stream stream = typeof(LorraniaGUILanguage).Assembly.GetManifestResourceStream("Lorrania.Resources.GUIText.txt"))
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int equals = line.IndexOf('=');
                    if (line.StartsWith("#") || equals < 0)
                        continue;
                    texts[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
            return texts;
        }
    }
}
