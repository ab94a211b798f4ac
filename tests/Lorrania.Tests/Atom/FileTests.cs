/*
 * Tests the file helpers of Atom: the IniFile and older INIFile readers working on one shared
 * file, and an IniFile that writes only on dispose. It also covers ZIP writing, reading and
 * rewriting in memory, CRC32, a CSV lookup table that interpolates between grid points, and
 * DeleteFileService. Each test instance makes its own directory under the temp path, and Dispose
 * deletes it with everything in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Atom;
using Xunit;
using Assert = Xunit.Assert;

namespace Lorrania.Tests.Atom
{
    public class FileTests : IDisposable
    {
        readonly string mDir = Path.Combine(Path.GetTempPath(), "atomtests-" + Guid.NewGuid().ToString("N"));

        public FileTests() { Directory.CreateDirectory(mDir); }
        public void Dispose() { Directory.Delete(mDir, true); }

        string PathOf(string name) { return Path.Combine(mDir, name); }

        [Fact]
        public void IniFileWritesSectionsAndReadsThemBack()
        {
            string file = PathOf("a.ini");
            // Keys are matched without regard to case, quotes around a value are dropped, and a 0x
            // value reads as hexadecimal, so 0x1F gives 31. A missing key gives the default.
            File.WriteAllLines(file, new[] { "; settings", "[Service]", "Host=\"srv1\"", "Hex=0x1F" });
            var ini = new IniFile(file, "Service");
            Assert.Equal("srv1", ini.GetS("host"));
            Assert.Equal(31, ini.GetN("Hex"));
            Assert.Equal(7, ini.GetN("Missing", 7));

            // SetSection makes Database current and returns an object whose Set calls chain.
            // Writes reach the file at once, as a new IniFile reads them back. Setting Hex to null
            // removes it, so it then reads as an empty string.
            ini.SetSection("Database").Set("Connection_0", "Server=x;Database=y").Set("Ratio", 2.5);
            ini["Service"].Set("Host", "srv2").Set("Hex", null);

            var again = new IniFile(file, "Database");
            Assert.Equal("Server=x;Database=y", again.GetS("Connection_0"));
            Assert.Equal(2.5, again.GetF("Ratio", 0));
            Assert.Equal("srv2", again.SetSection("Service").GetS("Host"));
            Assert.Equal("", again.GetS("Hex"));
            // Database holds just the two keys set above, and the SetSection("Service") call left
            // Service current on again.
            var section = again.GetSection("Database");
            Assert.Equal(2, section.Count);
            Assert.Equal("Service", again.Section);

            // The older INIFile of AtomLo reads and writes the same file.
            var old = new INIFile(file, "Service");
            Assert.Equal("srv2", old.GetS("Host"));
            old.SetS("Port", "4041");
            old.SetN("Count", 3);
            Assert.Equal(4041, new IniFile(file, "Service").GetN("Port"));
            Assert.Equal(3, old.GetN("Count"));
            // SetS with null removes Port, so the given default is returned.
            old.SetS("Port", null);
            Assert.Equal("none", old.GetS("Port", "none"));
            Assert.Equal("Server=x;Database=y", new INIFile(file).GetSection("Database")["Connection_0"]);
        }

        [Fact]
        public void IniFileWithDelayedWriteWritesOnDispose()
        {
            string file = PathOf("b.ini");
            // With DelayedWrite the file is not even created until Dispose writes it.
            using (var ini = new IniFile(file, "S") { DelayedWrite = true })
            {
                ini.Set("K", 1);
                Assert.False(File.Exists(file));
            }
            Assert.Equal(1, new IniFile(file, "S").GetN("K"));
        }

        [Fact]
        public void ZipWrittenIsReadBackAndUpdated()
        {
            // 3600 bytes of repeated text compress well, so the whole archive must come out
            // smaller than this one entry.
            var big = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("compressible text ", 200)));
            var small = new byte[] { 1, 2, 3 };
            var stm = new MemoryStream();
            using (var zip = new ZIPWriter(stm))
            {
                zip.AddFile("a.txt", big);
                zip.AddFile("dir/b.bin", small);
            }
            var bytes = stm.ToArray();
            Assert.True(bytes.Length < big.Length);
            // An archive without a comment ends with the 22-byte end of central directory record,
            // which begins with this signature.
            Assert.Equal(0x06054b50, BitConverter.ToInt32(bytes, bytes.Length - 22));

            var reader = new ZIPReader(new MemoryStream(bytes));
            Assert.Equal(new[] { "a.txt", "dir/b.bin" }, reader.GetFileNames().ToArray());
            Assert.Equal(big, reader.GetStream("a.txt").ReadAll());
            Assert.Equal(small, reader.GetStream("dir/b.bin").ReadAll());
            Assert.False(reader.HasStream("c"));

            var updated = new MemoryStream();
            // UpdateAndSave and DeleteAndSave each write a new archive to the given stream. The
            // chain first replaces b.bin with one byte, then drops a.txt.
            reader.UpdateAndSave("dir/b.bin", new byte[] { 9 }, updated);
            var trimmed = new MemoryStream();
            new ZIPReader(new MemoryStream(updated.ToArray())).DeleteAndSave(new[] { "a.txt" }.ToList(), trimmed);
            var last = new ZIPReader(new MemoryStream(trimmed.ToArray()));
            Assert.Equal(new[] { "dir/b.bin" }, last.GetFileNames().ToArray());
            Assert.Equal(new byte[] { 9 }, last.GetStream("dir/b.bin").ReadAll());
        }

        [Fact]
        public void Crc32MatchesTheStandardCheckValue()
        {
            // "123456789" is the usual CRC-32 check input, and empty data gives 0.
            Assert.Equal(0xCBF43926u, CRC32.Compute(Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(0u, CRC32.Compute(new byte[0]));
        }

        [Fact]
        public void LookupTableInterpolatesInsideItsGrid()
        {
            string file = PathOf("t.csv");
            // The first row holds the title and the x values 0, 10 and 20, and each later row a y
            // value and its cells. y = 1 lies midway between rows 0 and 2, giving the row 3, 5, 6,
            // so x = 5 gives 4 and x = 15 gives 5.5. x = 21 is outside the grid and throws.
            File.WriteAllLines(file, new[] { "Speed,0,10,20", "0,1,3,4", "2,5,7,8" });
            var table = new LookupTable();
            table.LoadFromCSV(file);
            Assert.Equal("Speed", table.Title);
            Assert.Equal(4, table[5, 1], 9);
            Assert.Equal(5.5, table[15, 1], 9);
            Assert.Equal(7, table[10, 2], 9);
            Assert.Throws<ArgumentOutOfRangeException>(() => table[21, 1]);
            double x = 25, y = -1;
            // CoerceXY clamps x to 20 and y to 0 and returns true here. The corner value 4 is then
            // read.
            Assert.True(table.CoerceXY(ref x, ref y));
            Assert.Equal(4, table[x, y], 9);

            // A repeated x value, 10 twice, makes loading fail with IOException.
            File.WriteAllLines(file, new[] { "T,0,10,10", "0,1,2,3" });
            Assert.Throws<IOException>(() => new LookupTable().LoadFromCSV(file));
        }

        [Fact]
        public void DeleteFileServiceRemovesFilesAndFolders()
        {
            string file = PathOf("gone.txt");
            File.WriteAllText(file, "x");
            string dir = PathOf("sub");
            Directory.CreateDirectory(Path.Combine(dir, "deeper"));
            DeleteFileService.DeleteFile(file);
            DeleteFileService.DeleteDirectory(dir);
            // A null path is passed over without an exception.
            DeleteFileService.DeleteFile(null);
            Assert.False(File.Exists(file));
            Assert.False(Directory.Exists(dir));
        }
    }
}
