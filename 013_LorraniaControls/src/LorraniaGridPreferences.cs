/*
 * The user's column order of each data grid, kept in one text file with a line per grid:
 * "key=2,0,1" gives the display index of the grid's first, second and third column. Saving a key
 * replaces its line and keeps the others. A line that is no list of numbers counts as missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lorrania.Controls
{
    public static class LorraniaGridPreferences
    {
        /// <summary>
        /// The display indexes saved for key, or null when there are none.
        /// </summary>
        public static int[] Load(string filePath, string key)
        {
            if (!File.Exists(filePath))
                return null;

            string prefix = key + "=";
            string line = File.ReadAllLines(filePath).FirstOrDefault(l => l.StartsWith(prefix, StringComparison.Ordinal));
            if (line == null)
                return null;

            string[] parts = line.Substring(prefix.Length).Split(',');
            int[] displayIndexes = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i], out displayIndexes[i]))
                    return null;
            }
            return displayIndexes;
        }

        public static void Save(string filePath, string key, int[] displayIndexes)
        {
            string prefix = key + "=";
            List<string> lines = File.Exists(filePath)
                ? File.ReadAllLines(filePath).Where(l => !l.StartsWith(prefix, StringComparison.Ordinal)).ToList()
                : new List<string>();
            lines.Add(prefix + string.Join(",", displayIndexes));

            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllLines(filePath, lines);
        }
    }
}
