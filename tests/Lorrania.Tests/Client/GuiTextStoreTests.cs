using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Lorrania.Tests.Client
{
    /// <summary>
    /// Every text the parts ask the GUI text store for by literal section and key (and every key a XAML
    /// label, group box or image button names, which 013's controls look up in "Common") has an entry.
    /// </summary>
    public class GuiTextStoreTests
    {
        [Fact]
        public void EveryTextTheSourcesNameHasAnEntry()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Lorrania.sln")))
                root = Path.GetDirectoryName(root);
            var entries = new HashSet<string>(File.ReadAllLines(Path.Combine(root, "LorraniaResources", "GUIText.txt"))
                .Where(line => !line.StartsWith("#") && line.Contains("="))
                .Select(line => line.Substring(0, line.IndexOf('='))));

            var call = new Regex("GetGUIText\\(\\s*@?\"([^\"]+)\"\\s*,\\s*@?\"([^\"]+)\"");
            var attribute = new Regex("\\b(?:LanguageID|HeaderTextID|ToolTipTextID|ButtonType)=\"([^\"{]+)\"");
            var missing = new List<string>();
            foreach (string file in Directory.EnumerateFiles(root, "*.*", SearchOption.AllDirectories))
            {
                string relative = file.Substring(root.Length);
                if (Regex.IsMatch(relative, @"[\\/](tests|stubs|bin|obj|\.git)[\\/]")) continue;
                var pairs = file.EndsWith(".cs") ? call.Matches(File.ReadAllText(file)).Cast<Match>().Select(m => m.Groups[1].Value + "|" + m.Groups[2].Value)
                    : file.EndsWith(".xaml") ? attribute.Matches(File.ReadAllText(file)).Cast<Match>().Select(m => "Common|" + m.Groups[1].Value)
                    : Enumerable.Empty<string>();
                missing.AddRange(pairs.Where(pair => !entries.Contains(pair)).Select(pair => pair + " (" + relative + ")"));
            }
            Assert.True(missing.Count == 0, "No text for: " + string.Join(", ", missing.Take(20)));
        }
    }
}
