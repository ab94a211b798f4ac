/*
 * Reads and edits an INI-style file held in memory as a list of lines. The constructor loads the
 * file if it exists. Selecting a section through Section, SetSection or the indexer records the
 * index of its header line. Every read and Set scans forward from that line until the next line
 * that starts with '['. Key matching ignores case and requires '=' straight after the key. Set
 * rewrites the whole file after each change unless DelayedWrite is on, in which case Dispose
 * writes the pending changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Atom
{
   public class IniFile : IDisposable
   {
      public bool DelayedWrite = false;    //Make it true when you know you are going to update a lot of changes.
      /// <summary>
      /// Set raises this flag when DelayedWrite defers a write; Dispose writes the file only when
      /// it is set.
      /// </summary>
      bool mWritePending = false;
      List<string> mLines;
      /// <summary>
      /// Index of the current section's header in mLines, or -1 when the section has no header yet.
      /// </summary>
      int mnSecStart = -1;
      string mSection = "";

      public IniFile(string filename) : this(filename, "") { }
      public void Dispose()
      {
         if (mWritePending)
            File.WriteAllLines(Filename, mLines.ToArray());
      }
      public IniFile(string fname, string section)
      {
         if (File.Exists(Filename = fname))
            mLines = File.ReadAllLines(fname).ToList();
         else
            mLines = new List<string>();

         // Because mSection starts as "", an empty section name leaves mnSecStart at -1, so reads
         // return their defaults and the first Set appends a "[]" header.
         Section = section;
      }
      public string Filename { get; set; }
      /// <summary>
      /// Switches the current section and returns this, so calls can be chained, as in
      /// ini["Sec"].GetS("key").
      /// </summary>
      public IniFile this[string sect]
      {
         get
         {
            Section = sect;
            return this;
         }
      }
      public string Section
      {
         get
         {
            return mSection;
         }
         set
         {
            // The header is searched only when the name changes, and it matches any line that
            // starts with the bracketed name, ignoring case.
            if (mSection != value)
            {
               string head = "[" + (mSection = value) + "]";
               mnSecStart = mLines.FindIndex(a => a.StartsWith(head, StringComparison.OrdinalIgnoreCase));
            }
         }
      }
      public IniFile SetSection(string section)
      {
         Section = section;
         return this;
      }
      public string GetS(string key)
      {
         return GetS(key, "");
      }
      public string GetS(string key, string def)
      {
         if (mnSecStart != -1)
         {
            key = key.ToUpper() + "=";
            for (int i = mnSecStart + 1; i < mLines.Count; i++)
            {
               string sLine = mLines[i];
               if (sLine.StartsWith("["))
                  break;
               if (sLine.ToUpper().StartsWith(key))
               {
                  string s = sLine.Substring(key.Length).Trim();
                  // Surrounding double quotes are removed; for example, KEY= "a b" yields a b.
                  if (s.StartsWith("\"") && s.EndsWith("\"") && s.Length >= 2)
                     s = s.Substring(1, s.Length - 2).Trim();
                  return s;
               }
            }
         }
         return def;
      }
      public Dictionary<string, string> GetSection(string section)
      {
         Dictionary<string, string> dict = new Dictionary<string, string>();
         // The caller's section is restored in finally, so reading another section does not change
         // what GetS and Set see afterwards.
         string siave = Section;
         try
         {
            Section = section;
            for (int i = mnSecStart + 1; mnSecStart != -1 && i < mLines.Count; i++)
            {
               string sLine = mLines[i].Trim();

               if (sLine.StartsWith("["))   //we have come to next section
                  break;

               if (sLine.StartsWith(";"))   //it is a comment.
                  continue;

               int e = sLine.IndexOf('=');
               if (e == -1)
                  continue;  //blank line in the section
               // Keys here keep their original case and any spaces before '=', unlike the
               // uppercased match in GetS.
               string key = sLine.Substring(0, e);
               string val = sLine.Length >= e + 1 ? sLine.Substring(e + 1) : "";
               val = val.Trim();
               if (val.StartsWith("\"") && val.EndsWith("\"") && val.Length >= 2)
                  val = val.Substring(1, val.Length - 2).Trim();
               dict[key] = val;
            }
         }
         finally
         {
            Section = siave;
         }
         return dict;
      }
      public int GetN(string key, int def)
      {
         string s = GetS(key);
         int i;
         // Decimal is tried first, then a 0x prefix as hexadecimal; for example, "0x1F" gives 31.
         if (int.TryParse(s, out i))
            return i;
         else if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && int.TryParse(s.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out i))
            return i;
         return def;
      }
      public int GetN(string key)
      {
         return GetN(key, 0);
      }
      public double GetF(string key, double def)
      {
         double d;
         if (double.TryParse(GetS(key), out d))
            return d;
         return def;
      }
      public double GetF(string key)
      {
         return GetF(key, 0);
      }
      public IniFile Set(string key, object value)
      {
         // Setting the value that is already stored returns early, with no write.
         if (value != null && GetS(key, null) == value.ToString())
            return this;
         // A missing section header is appended at the end of the lines.
         if (mnSecStart == -1)
         {
            mnSecStart = mLines.Count;
            mLines.Add("[" + mSection + "]");
         }

         int index = -1;
         bool changed = false;
         string searchKey = key.ToUpper() + "=";
         string newLine = key + "=" + (value != null ? value : "");
         for (int i = mnSecStart + 1; i < mLines.Count; i++)
         {
            string sLine = mLines[i].ToUpper();
            if (sLine.StartsWith("["))
               break;
            if (sLine.StartsWith(searchKey))
            {
               mLines[i] = newLine;
               index = i;
               changed = true;
               break;
            }
         }
         // This is true in two cases: a null value for a key that was found, whose line is
         // removed, and a non-null value for a key that was not found, which is inserted right
         // after the section header.
         if ((value == null) == (index >= 0))
         {
            if (value == null)
               mLines.RemoveAt(index);
            else
               mLines.Insert(mnSecStart + 1, newLine);
            changed = true;
         }

         if(changed)
         {
            if (DelayedWrite)
               mWritePending = true;
            else
            {
               File.WriteAllLines(Filename, mLines.ToArray());
               mWritePending = false;
            }
         }
         return this;
      }
   }
}
