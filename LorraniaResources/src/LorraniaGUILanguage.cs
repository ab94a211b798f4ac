using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lorrania.Resources
{
    /// <summary>
    /// The texts the screens and reports show, looked up by section and key in the text store
    /// GUIText.txt that is embedded in this assembly (one "section|key=text" line per entry).
    /// XAML may also hold an instance as a resource and bind to the common texts below.
    /// </summary>
    public class LorraniaGUILanguage
    {
        private static readonly Dictionary<string, string> _texts = Load();

        /// <summary>
        /// Returns the text stored for section and key, or the key itself where the store has none,
        /// followed by the arguments (an exception, a number), one a line.
        /// </summary>
        public static string GetGUIText(string section, string key, params string[] args)
        {
            string text;
            if (!_texts.TryGetValue(section + "|" + key, out text))
                text = key;
            return args.Length == 0 ? text : string.Join(Environment.NewLine, new[] { text }.Concat(args));
        }

        public string Details { get { return GetGUIText("Common", "Details"); } }
        public string Code { get { return GetGUIText("Common", "Code"); } }
        public string Description { get { return GetGUIText("Common", "Description"); } }
        public string Comment { get { return GetGUIText("Common", "Comment"); } }
        public string ToolTipNew { get { return GetGUIText("Common", "ToolTipNew"); } }
        public string ToolTipSave { get { return GetGUIText("Common", "ToolTipSave"); } }
        public string ToolTipDelete { get { return GetGUIText("Common", "ToolTipDelete"); } }
        public string ToolTipReset { get { return GetGUIText("Common", "ToolTipReset"); } }
        public string ToolTipClose { get { return GetGUIText("Common", "ToolTipClose"); } }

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
