/*
 * The managed half of INIFile (its native half over the Windows profile functions is not in the
 * source): each call reads or writes the file through AtomHi's IniFile, in this object's section,
 * so it always sees what is on disk. Setting a value to null removes its key.
 */
using System.Collections.Generic;

namespace Atom
{
    public partial class INIFile
    {
        public INIFile(string name) : this(name, "")
        {
        }

        private IniFile Open()
        {
            return new IniFile(mFilename, mSection);
        }

        public string GetS(string key)
        {
            return GetS(key, "");
        }

        public string GetS(string key, string def)
        {
            return Open().GetS(key, def);
        }

        public void SetS(string key, string value)
        {
            Open().Set(key, value);
        }

        public int GetN(string key, int def)
        {
            return Open().GetN(key, def);
        }

        public double GetF(string key, double def)
        {
            return Open().GetF(key, def);
        }

        public Dictionary<string, string> GetSection(string section)
        {
            return Open().GetSection(section);
        }
    }
}
