/*
 * Checks NorleFen's part hashing, compressed-stream reading, unit conversion, sheet margin text,
 * tool list merging and part number generation. Zlib builds a zlib stream by hand, and PartFile
 * writes a part's "Vectors" stream into a temporary file through StgStream, either plain or in
 * that zlib layout, so the hash test can compare both forms of the same geometry. The culture
 * tests set the thread culture and restore it in finally, since later tests share it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Atom;
using NorleFen;
using Xunit;
using Assert = Xunit.Assert;

namespace Lorrania.Tests.NorleFen
{
    public class NorleFenTests
    {
        /// <summary>A zlib stream of data: header, deflate data, Adler-32.</summary>
        internal static byte[] Zlib(byte[] data)
        {
            var mem = new MemoryStream();
            // DeflateStream writes raw deflate data with no header or checksum, so the two header
            // bytes go first and the Adler-32 checksum goes last.
            mem.WriteByte(0x78); mem.WriteByte(0x9C);
            // leaveOpen is true so that mem outlives the DeflateStream; disposing it flushes the
            // last deflate block before the checksum is appended.
            using (var deflate = new DeflateStream(mem, CompressionMode.Compress, true))
                deflate.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            // Adler-32 sums: a starts at 1 and b at 0, both kept modulo 65521; for data {1, 2, 3},
            // a goes 2, 4, 7 and b goes 2, 6, 13.
            foreach (byte x in data) { a = (a + x) % 65521; b = (b + a) % 65521; }
            uint adler = (b << 16) | a;
            // The checksum is written high byte first.
            for (int i = 3; i >= 0; --i) mem.WriteByte((byte)(adler >> (8 * i)));
            return mem.ToArray();
        }

        /// <summary>
        /// The "Vectors" stream of a part file: rings of (type, x, y) vertices per pass; an arc's
        /// vertex (types 2 to 4) carries its second point's x, y after them.
        /// </summary>
        static string PartFile(int[][] rings, bool compressed)
        {
            var body = new MemoryStream();
            // The Write overloads for double, int and short build the body: four zero points
            // follow, then three passes.
            body.Write(12.5);                        // area
            for (int i = 0; i < 4; i++) body.Write(0); // points
            for (int pass = 0; pass < 3; pass++)
            {
                if (pass == 0)
                    foreach (var ring in rings)
                    {
                        var vertices = new List<int[]>();
                        // Each vertex is cut from the flat ring by its type: 5 values for types 2
                        // to 4, else 3. The step reads the vertex just added, so the list is never
                        // empty when it is read. The arc ring {1,0,0, 2,100,0,50,50, 1,0,100}
                        // gives three vertices.
                        for (int i = 0; i < ring.Length; i += vertices[vertices.Count - 1].Length)
                            vertices.Add(ring.Skip(i).Take(ring[i] >= 2 && ring[i] <= 4 ? 5 : 3).ToArray());
                        // Only pass 0 holds rings, each written as its vertex count, then per
                        // vertex a short type and int coordinates.
                        body.Write((short)vertices.Count);
                        foreach (int[] v in vertices)
                        {
                            body.Write((short)v[0]);
                            foreach (int n in v.Skip(1)) body.Write(n);
                        }
                    }
                // Every pass ends with a zero count, so passes 1 and 2 hold nothing else.
                body.Write((short)0);
            }
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdg");
            using (var stm = new StgStream(file, "Vectors", FileMode.Create))
            {
                byte[] data = body.ToArray();
                if (compressed)
                {
                    // The compressed form writes 3 and 1, then LegoDecode's signature, the
                    // uncompressed length and the zlib data; the plain form writes 2 and the body
                    // as it is.
                    stm.Write(3); stm.Write(1);
                    stm.Write(LegoDecode.Signature); stm.Write(data.Length);
                    byte[] z = Zlib(data);
                    stm.Write(z, 0, z.Length);
                }
                else
                {
                    stm.Write(2);
                    stm.Write(data, 0, data.Length);
                }
            }
            return file;
        }

        [Fact]
        public void APartHashesByItsGeometryWhetherItsVectorsAreCompressedOrNot()
        {
            int[][] square = { new[] { 1, 0, 0, 1, 100, 0, 1, 100, 100, 1, 0, 100 } };
            // Differs from the square only in one y, 90 against 100.
            int[][] other = { new[] { 1, 0, 0, 1, 100, 0, 1, 100, 90, 1, 0, 100 } };

            string plain = MEntUtil.ComputePartHash(PartFile(square, false));
            // The same square stored both ways must hash the same, so the hash is taken over the
            // decoded geometry rather than the stream bytes.
            string packed = MEntUtil.ComputePartHash(PartFile(square, true));

            Assert.Matches("^[0-9a-f]{32}$", plain);
            Assert.Equal(plain, packed);
            Assert.NotEqual(plain, MEntUtil.ComputePartHash(PartFile(other, true)));

            // Two arcs alike but for their second point's y.
            int[][] arc = { new[] { 1, 0, 0, 2, 100, 0, 50, 50, 1, 0, 100 } };
            int[][] otherArc = { new[] { 1, 0, 0, 2, 100, 0, 50, 60, 1, 0, 100 } };
            Assert.NotEqual(MEntUtil.ComputePartHash(PartFile(arc, false)), MEntUtil.ComputePartHash(PartFile(otherArc, false)));
        }

        [Fact]
        public void ALegoStreamIsItsSignatureItsLengthAndTheDeflatedDataAndNothingElse()
        {
            byte[] data = { 1, 2, 3, 4, 5, 6, 7 };
            var stm = new MemoryStream();
            // The layout LegoDecode reads: signature, uncompressed length, zlib stream.
            stm.Write(LegoDecode.Signature); stm.Write(data.Length);
            byte[] z = Zlib(data);
            stm.Write(z, 0, z.Length);
            stm.Position = 0;

            Assert.Equal(data, new LegoDecode(stm).ToArray());
            // Twelve zero bytes are refused already in the constructor with an IOException.
            var bad = new MemoryStream(new byte[12]);
            Assert.Throws<IOException>(() => new LegoDecode(bad));
        }

        [Fact]
        public void LengthsAndWeightsConvertToMillimetresAndKilogramsAndBack()
        {
            // 2 ft x 304.8 = 609.6 mm and 1.5 in x 25.4 = 38.1 mm; the unit may follow a space, an
            // empty text gives 0 and a malformed number gives NaN.
            Assert.Equal(609.6, UnitSystem.ToLength("2ft"), 6);
            Assert.Equal(38.1, UnitSystem.ToLength("1.5\""), 6);
            Assert.Equal(38.1, UnitSystem.ToLength("1.5inch"), 6);
            Assert.Equal(5, UnitSystem.ToLength("5mm"), 6);
            Assert.Equal(30, UnitSystem.ToLength("3 cm"), 6);
            Assert.Equal(2000, UnitSystem.ToLength("2m"), 6);
            Assert.Equal(0, UnitSystem.ToLength(""));
            Assert.True(double.IsNaN(UnitSystem.ToLength("x.5mm")));
            // 22.0462262 lb converts to 10 kg.
            Assert.Equal(10, UnitSystem.ToWeight("22.0462262 lb"), 6);
            Assert.Equal(3, UnitSystem.ToWeight("3kg"), 6);

            // Values without a unit are in the user's system: inches and pounds, or mm and kg.
            bool english = UnitSystem.Current == UnitSystem.Unit.English;
            // Unit-less values follow UnitSystem.Current, so each expectation is picked by it: 1.5
            // means inches in English and millimetres otherwise.
            Assert.Equal(english ? 38.1 : 1.5, 1.5.ToLength(), 6);
            Assert.Equal(english ? 38.1 : 1.5, UnitSystem.ToLength("1.5"), 6);
            // In English a 3.175 mm thickness is shown as 0.125 in; formatting rounds, so 10 kg
            // shows as 22 lb.
            Assert.Equal(english ? 0.125 : 3.175, UnitSystem.ToThicknessUnit(3.175));
            Assert.Equal(english ? "0.1\"" : "2.54 mm", UnitSystem.FormatThickness(2.54));
            Assert.Equal(english ? "22 lb" : "10 kg", UnitSystem.FormatWeight(10));
        }

        [Fact]
        public void SheetMarginsAreReadBackAsStoredUnderACommaDecimalCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator, so the text must still read back as
                // 1.5 and 0.25 under that culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var margin = SheetMargin.Parse(new SheetMargin(1.5, 2, 0.25, 3).ToString());
                Assert.Equal(new[] { 1.5, 2, 0.25, 3 }, new[] { margin.Left, margin.Right, margin.Top, margin.Bottom });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AToolMovedOffTheStationANewToolTakesStaysMountedAndCountsAsARemap()
        {
            var mounted = new ToolList(1, new List<ToolItem> { new ToolItem { StnID = 1, ToolID = 10 } }, false);
            // The layout puts tool 20 on station 1, where the mounted list has tool 10, and moves
            // tool 10 to station 2.
            var layout = new ToolList(2, new List<ToolItem> { new ToolItem { StnID = 1, ToolID = 20 }, new ToolItem { StnID = 2, ToolID = 10 } });

            LDiff diff = mounted.Diff(layout);
            mounted.Merge(diff);

            // After the merge station 1 holds 20 and station 2 holds 10; the diff lists tool 10's
            // old place on station 1 as removed and counts one remap.
            Assert.Equal(new[] { "1,20,0;", "2,10,0;" }, mounted.Select(x => x.ToString()).OrderBy(x => x));
            Assert.Equal(new[] { "1,10,0;" }, diff.Removed.Select(x => x.ToString()));
            Assert.Equal(1, diff.RemapCount);
        }

        [Fact]
        public void PartNumbersAreDrawnAgainUntilTheCheckAcceptsOne()
        {
            int calls = 0;
            // The check accepts only its third call, so three names are drawn before one is
            // returned.
            string name = PNGenerator.GenerateUniquePartname(x => "PO-" + x, 6, x => ++calls == 3);

            Assert.Equal(3, calls);
            Assert.Matches(new Regex("^PO-[0-9A-Z]{6}$"), name);
            // A length of 0 still yields an 8-character name here, while GenerateRandomText(0)
            // returns an empty text.
            Assert.Matches(new Regex("^[0-9A-Z]{8}$"), PNGenerator.GenerateUniquePartname(x => x, 0, x => true));
            Assert.Equal("", PNGenerator.GenerateRandomText(0));
        }
    }
}
