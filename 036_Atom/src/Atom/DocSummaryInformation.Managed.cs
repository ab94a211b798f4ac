/*
 * The managed half of DocSummaryInformation (its native half over ole32 is not in the source): the
 * properties of a compound file's "\x05DocumentSummaryInformation" property set ([MS-OLEPS]),
 * read through OpenMcdf. GetValue looks the id up in each section of the set and gives the value
 * as a .NET value, or null when the id or its type is not there. A file without the set is not OK.
 */
using System;
using System.IO;
using System.Text;
using OpenMcdf;

namespace Atom
{
    public partial class DocSummaryInformation
    {
        const int PID_CODEPAGE = 1;

        public DocSummaryInformation(string file)
        {
            try
            {
                mpPropSetStg = RootStorage.OpenRead(file);
                mpPropSetStg.TryOpenStream("\u0005DocumentSummaryInformation", out mpPropStg);
            }
            catch (Exception)
            {
                ReleaseNative();
            }
        }

        private void ReleaseNative()
        {
            if (mpPropStg != null)
                mpPropStg.Dispose();
            if (mpPropSetStg != null)
                mpPropSetStg.Dispose();
            mpPropStg = null;
            mpPropSetStg = null;
        }

        public object GetValue(int pid)
        {
            var stm = mpPropStg;
            stm.Position = 24;                       // past byte order, version, system id, class id
            int nSections = stm.ReadInt();
            for (int s = 0; s < nSections; ++s)
            {
                stm.Position = 28 + s * 20 + 16;     // past the section's format id
                long start = stm.ReadUInt();
                stm.Position = start + 4;            // past the section size
                int nProps = stm.ReadInt();
                long found = -1, codepage = -1;
                for (int i = 0; i < nProps; ++i)
                {
                    int id = stm.ReadInt();
                    long offset = start + stm.ReadUInt();
                    if (id == pid) found = offset;
                    if (id == PID_CODEPAGE) codepage = offset;
                }
                if (found < 0)
                    continue;
                var encoding = Encoding.Default;
                if (codepage >= 0)
                {
                    stm.Position = codepage + 4;
                    encoding = Encoding.GetEncoding(stm.ReadUShort());
                }
                stm.Position = found;
                return ReadValue(stm, encoding);
            }
            return null;
        }

        // One typed value: its VARTYPE, two bytes of padding, then the data.
        static object ReadValue(Stream stm, Encoding encoding)
        {
            int type = stm.ReadUShort();
            stm.ReadUShort();
            switch (type)
            {
                case 2: return stm.ReadShort();                          // VT_I2
                case 3: case 22: return stm.ReadInt();                   // VT_I4, VT_INT
                case 4: return stm.ReadFloat();                          // VT_R4
                case 5: return stm.ReadDouble();                         // VT_R8
                case 11: return stm.ReadShort() != 0;                    // VT_BOOL
                case 16: return (sbyte)stm.ReadByte();                   // VT_I1
                case 17: return (byte)stm.ReadByte();                    // VT_UI1
                case 18: return stm.ReadUShort();                        // VT_UI2
                case 19: case 23: return stm.ReadUInt();                 // VT_UI4, VT_UINT
                case 20: return stm.ReadLong();                          // VT_I8
                case 21: return stm.ReadULong();                         // VT_UI8
                case 30:                                                 // VT_LPSTR: byte count, text, NUL
                    return encoding.GetString(new BinaryReader(stm).ReadBytes(stm.ReadInt())).TrimEnd('\0');
                case 31:                                                 // VT_LPWSTR: char count, UTF-16, NUL
                    return Encoding.Unicode.GetString(new BinaryReader(stm).ReadBytes(stm.ReadInt() * 2)).TrimEnd('\0');
                case 64: return DateTime.FromFileTimeUtc(stm.ReadLong()); // VT_FILETIME
            }
            return null;
        }
    }
}
