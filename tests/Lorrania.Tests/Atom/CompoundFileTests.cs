/*
 * Tests the compound file helpers of Atom against files built with OpenMcdf. StgStream reads and
 * writes streams named by a slash path through storages. DocSummaryInformation reads typed
 * properties out of the document summary stream. MakeFile writes the file afresh for each check,
 * and PropertySet and Counted assemble the property set bytes by hand, so the reader is tested
 * against a layout the test controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Atom;
using OpenMcdf;
using Xunit;
using Assert = Xunit.Assert;

namespace Lorrania.Tests.Atom
{
    public class CompoundFileTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file. xUnit makes a new instance per test, so each test
        /// gets its own file, deleted in Dispose.
        /// </summary>
        readonly string mFile = Path.GetTempFileName();
        public void Dispose() { File.Delete(mFile); }

        // A property set stream ([MS-OLEPS]) with one section per dictionary of id and typed value.
        internal static byte[] PropertySet(params Dictionary<int, Tuple<ushort, byte[]>>[] sections)
        {
            var body = new List<byte[]>();
            foreach (var props in sections)
            {
                var values = new MemoryStream();
                var table = new MemoryStream();
                // Each section begins with its byte size and property count, then an id and offset
                // pair per property, so values start at 8 + 8 * count. For the first section
                // below, start is 8 + 8 * 3 = 32. Its type 2 value takes 4 + 2 bytes, padded to 8,
                // so the next property lies at offset 40.
                int start = 8 + 8 * props.Count;
                foreach (var p in props)
                {
                    table.Write(BitConverter.GetBytes(p.Key), 0, 4);
                    table.Write(BitConverter.GetBytes(start + (int)values.Length), 0, 4);
                    values.Write(BitConverter.GetBytes((int)p.Value.Item1), 0, 4);
                    values.Write(p.Value.Item2, 0, p.Value.Item2.Length);
                    while (values.Length % 4 != 0) values.WriteByte(0);
                }
                var section = new MemoryStream();
                // The size written first is start plus the value bytes, which is the whole section
                // length.
                section.Write(BitConverter.GetBytes(start + (int)values.Length), 0, 4);
                section.Write(BitConverter.GetBytes(props.Count), 0, 4);
                table.WriteTo(section);
                values.WriteTo(section);
                body.Add(section.ToArray());
            }
            var stm = new MemoryStream();
            stm.Write(new byte[] { 0xFE, 0xFF, 0, 0, 6, 2, 1, 0 }, 0, 8);
            stm.Write(new byte[16], 0, 16);
            stm.Write(BitConverter.GetBytes(sections.Length), 0, 4);
            // The stream header is 28 bytes: 8 fixed bytes, 16 zero bytes and the section count.
            // Each section then adds a 16-byte id and a 4-byte offset, so with two sections the
            // first starts at 68 and each later one follows the previous section's length.
            int offset = 28 + 20 * sections.Length;
            foreach (var b in body)
            {
                stm.Write(Guid.NewGuid().ToByteArray(), 0, 16);
                stm.Write(BitConverter.GetBytes(offset), 0, 4);
                offset += b.Length;
            }
            foreach (var b in body)
                stm.Write(b, 0, b.Length);
            return stm.ToArray();
        }

        /// <summary>
        /// Prefixes the data with a 4-byte count. For the strings below this is a character count
        /// that includes the terminator: 6 for "Hello\0" and 5 for the 10-byte UTF-16 "Wide\0".
        /// </summary>
        internal static byte[] Counted(int count, byte[] data)
        {
            var all = new byte[4 + data.Length];
            BitConverter.GetBytes(count).CopyTo(all, 0);
            data.CopyTo(all, 4);
            return all;
        }

        void MakeFile(bool withSummary)
        {
            using (var root = RootStorage.Create(mFile))
            {
                using (var s = root.CreateStream("Thumbnail"))
                    s.Write(new byte[] { 0x39, 0x09, 0x92, 0xAF, 5, 6 }, 0, 6);
                using (var s = root.CreateStorage("Sub").CreateStream("Data"))
                    s.Write(new byte[] { 42 }, 0, 1);
                // MakeFile(false) after MakeFile(true) rewrites the file without the summary
                // stream, which the second summary check relies on.
                if (!withSummary)
                    return;
                var when = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
                // The first section holds ids 1, 2 and 5 and the second holds 1000 to 1004, so
                // GetValue must search both sections.
                var set = PropertySet(
                    new Dictionary<int, Tuple<ushort, byte[]>> {
                        { 1, Tuple.Create((ushort)2, BitConverter.GetBytes((short)1252)) },
                        { 2, Tuple.Create((ushort)30, Counted(6, Encoding.ASCII.GetBytes("Hello\0"))) },
                        { 5, Tuple.Create((ushort)3, BitConverter.GetBytes(42)) } },
                    new Dictionary<int, Tuple<ushort, byte[]>> {
                        { 1000, Tuple.Create((ushort)31, Counted(5, Encoding.Unicode.GetBytes("Wide\0"))) },
                        { 1001, Tuple.Create((ushort)5, BitConverter.GetBytes(1.5)) },
                        { 1002, Tuple.Create((ushort)11, BitConverter.GetBytes((short)-1)) },
                        { 1003, Tuple.Create((ushort)64, BitConverter.GetBytes(when.ToFileTimeUtc())) },
                        { 1004, Tuple.Create((ushort)65, Counted(1, new byte[] { 1 })) } });
                using (var s = root.CreateStream("\u0005DocumentSummaryInformation"))
                    s.Write(set, 0, set.Length);
            }
        }

        [Fact]
        public void StreamsOfACompoundFileAreReadAndWritten()
        {
            MakeFile(false);
            using (var stm = new StgStream(mFile, "Thumbnail", FileMode.Open, FileAccess.Read))
            {
                // ReadUInt takes the first four bytes as a little-endian value, and ReadAll
                // returns the two bytes left after them.
                Assert.Equal(0xAF920939u, stm.ReadUInt());
                Assert.Equal(new byte[] { 5, 6 }, stm.ReadAll());
            }
            using (var stm = new StgStream(mFile, "Sub/Data", FileMode.Open, FileAccess.Read))
                Assert.Equal(42, stm.ReadByte());

            // FileMode.Create adds a new stream inside the existing Sub storage. On Thumbnail it
            // replaces the six bytes with one, as the lengths checked below show.
            using (var stm = new StgStream(mFile, "Sub/Added", FileMode.Create))
                stm.Write(new byte[] { 7, 8 }, 0, 2);
            using (var stm = new StgStream(mFile, "Thumbnail", FileMode.Create))
                stm.Write(new byte[] { 1 }, 0, 1);
            using (var root = RootStorage.OpenRead(mFile))
            {
                Assert.Equal(2, root.OpenStorage("Sub").OpenStream("Added").Length);
                Assert.Equal(1, root.OpenStream("Thumbnail").Length);
            }
            Assert.ThrowsAny<Exception>(() => new StgStream(mFile, "Missing", FileMode.Open, FileAccess.Read));
        }

        [Fact]
        public void SummaryPropertiesAreReadByID()
        {
            MakeFile(true);
            using (var dsi = new DocSummaryInformation(mFile))
            {
                // Values come back as .NET objects: strings without their terminator, an int, a
                // double, a bool and a UTC DateTime. The id 1004 value and the absent id 99 both
                // give null.
                Assert.True(dsi.OK);
                Assert.Equal("Hello", dsi.GetValue(2));
                Assert.Equal(42, dsi.GetValue(5));
                Assert.Equal("Wide", dsi.GetValue(1000));
                Assert.Equal(1.5, dsi.GetValue(1001));
                Assert.Equal(true, dsi.GetValue(1002));
                Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), dsi.GetValue(1003));
                Assert.Null(dsi.GetValue(1004));
                Assert.Null(dsi.GetValue(99));
            }
            // Both without the summary stream and for a file that is not a compound file, the
            // constructor returns normally and OK is false.
            MakeFile(false);
            using (var dsi = new DocSummaryInformation(mFile))
                Assert.False(dsi.OK);
            File.WriteAllText(mFile, "not a compound file");
            using (var dsi = new DocSummaryInformation(mFile))
                Assert.False(dsi.OK);
        }
    }
}
