/*
 * Tests the Atom geometry helpers and NDxfWriter. Rectang keeps sorted edges and supports union,
 * intersection, inflation, rotation and scaling. LineOperation finds segment crossings and
 * positions along segments, and extensions on Rect, Point and double handle aspect fitting,
 * orientation and unit formatting. The DXF tests capture the writer's output as lines and look for
 * contiguous runs in which each group code line is followed by its value line, as the DXF format
 * pairs them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Atom;
using ExpressionEvaluator;
using Xunit;
using Assert = Xunit.Assert;

namespace Lorrania.Tests.WPFAtom
{
    public class GeometryTests
    {
        [Fact]
        public void RectangNormalizesMergesAndIntersects()
        {
            // The constructor takes two x values and then two y values in either order and sorts
            // them: (5, 1, 0, 3) gives Left 1, Right 5, Bottom 0, Top 3.
            var r = new Rectang(5, 1, 0, 3);
            Assert.Equal(new[] { 1.0, 5, 0, 3 }, new[] { r.Left, r.Right, r.Bottom, r.Top });

            // IsNull holds before any merge; after merging (1..5, 0..3) and (-2..0, 4..10), the
            // union spans x -2..5 and y 0..10.
            var u = Rectang.NullRectang;
            Assert.True(u.IsNull);
            u.MergeUnion(r);
            u.MergeUnion(new Rectang(-2, 0, 10, 4));
            Assert.True(u.IsEqualTo(new Rectang(-2, 5, 10, 0)));

            var touching = new Rectang(5, 8, 0, 3);
            // The two rectangles share only the edge x = 5; with the second argument true, edge
            // contact alone does not count as intersecting.
            Assert.True(r.Intersects(touching, false));
            Assert.False(r.Intersects(touching, true));
            Assert.True(u.Contains(r, true));
            Assert.False(r.Contains(new Point(6, 1)));
        }

        [Fact]
        public void RectangInflatesRotatesAndScalesAboutAPoint()
        {
            var r = new Rectang(0, 10, 4, 0);
            // Scaling by 1.2 grows the 10-wide x extent by 2 and the 4-high y extent by 0.8,
            // giving half-growths of 1 and 0.4; one on each side gives x -1..11 and y -1..5.
            r.Inflate(1.2);                      // the larger half-growth (1) goes to every side
            Assert.True(r.IsEqualTo(new Rectang(-1, 11, 5, -1)));

            // A quarter turn about the origin maps x -5..5 and y -2..2 to x -2..2 and y -5..5.
            Assert.True(new Rectang(-5, 5, 2, -2).Rotate90().IsEqualTo(new Rectang(-2, 2, 5, -5)));

            var s = new Rectang(0, 10, 10, 0);
            // Each edge moves away from (2, 0) by the factor: left 2 + (0 - 2) * 2 = -2, right 2 +
            // (10 - 2) * 2 = 18, bottom stays 0, top becomes 20.
            s.ScaleAbout(new Point(2, 0), 2);
            Assert.True(s.IsEqualTo(new Rectang(-2, 18, 20, 0)));
        }

        [Fact]
        public void SegmentsIntersectCrossParallelAndOverlap()
        {
            Point p = LineOperation.GetIntersection(new Point(0, 0), new Point(10, 10), new Point(0, 10), new Point(10, 0), false);
            Assert.True(p.IsEqualTo(new Point(5, 5)));
            // The lines y = x and y = 10 - x meet at (5, 5), which lies beyond both short
            // segments, so with the last argument false the result is not valid.
            Assert.False(LineOperation.GetIntersection(new Point(0, 0), new Point(1, 1), new Point(10, 0), new Point(9, 1), false).IsValid());

            Assert.False(LineOperation.GetIntersection(new Point(0, 0), new Point(10, 0), new Point(0, 1), new Point(10, 1), false).IsValid());

            // Collinear overlapping segments give an end point of one lying on the other.
            Assert.Equal(new Point(4, 0), LineOperation.GetIntersection(new Point(0, 0), new Point(10, 0), new Point(4, 0), new Point(20, 0), false));

            // Lie gives a parameter along the segment that PointAt turns back into a point: 0.25
            // of the way from (0, 0) to (8, 2) is (2, 0.5).
            Assert.Equal(0.25, LineOperation.Lie(new Point(0, 0), new Point(8, 2), new Point(2, 7)));
            Assert.Equal(new Point(2, 0.5), LineOperation.PointAt(new Point(0, 0), new Point(8, 2), 0.25));
        }

        [Fact]
        public void AspectFittingAndOrientation()
        {
            // A square inside 200 x 100 is 100 wide and, with true, centred at x 50; the square
            // around it is 200 high and centred at y -50. The Rectang call with false keeps the
            // left and bottom edges.
            Assert.Equal(new Rect(50, 0, 100, 100), new Rect(0, 0, 200, 100).AlignToAspectInscribed(1, true));
            Assert.Equal(new Rect(0, -50, 200, 200), new Rect(0, 0, 200, 100).AlignToAspectCircumscribed(1, true));
            Assert.True(new Rectang(0, 200, 100, 0).AlignToAspectInscribed(1, false).IsEqualTo(new Rectang(0, 100, 100, 0)));

            // The sign is +1 when the third point lies left of the directed line, -1 when it lies
            // right, and 0 on the line, even past its end.
            Assert.Equal(1, PointExtensions.CCW(new Point(0, 0), new Point(10, 0), new Point(5, 1)));
            Assert.Equal(-1, PointExtensions.CCW(new Point(0, 0), new Point(10, 0), new Point(5, -1)));
            Assert.Equal(0, PointExtensions.CCW(new Point(0, 0), new Point(10, 0), new Point(20, 0)));
        }
    }

    public class DoubleExtensionsTests
    {
        [Fact]
        public void FormatsLengthsInTheTargetUnit()
        {
            // The single-unit overload treats the value as millimetres: 25.4 is exactly one inch.
            // The two flags give "1.0in".
            Assert.Equal("1in", 25.4.ToString(teUnitType.tIN));
            Assert.Equal("1.0in", 25.4.ToString(teUnitType.tIN, true, true));
            // Here 1 inch is converted to centimetres, and false leaves off the unit suffix.
            Assert.Equal("2.54", 1.0.ToString(teUnitType.tIN, teUnitType.tCM, false));
            Assert.Equal("0.333", (1 / 3.0).ToString(teUnitType.tMM, teUnitType.tMM, false));
            // A tiny value is kept to within 9 decimal places, not rounded to zero.
            Assert.Equal(-0.000004, (-0.000004).RemoveUnnecessaryDigits(), 9);
        }

        [Fact]
        public void PicksTheUnitAValueIsRoundIn()
        {
            // 50.8 mm is exactly 2 in, so inches are chosen; 10 is a whole number of mm; 0.5 gets
            // no unit at all.
            Assert.Equal(teUnitType.tIN, 50.8.GetBestUnit());
            Assert.Equal(teUnitType.tMM, 10.0.GetBestUnit());
            Assert.Null(0.5.GetBestUnit());
            Assert.Equal("10mm", 10.0.ToStringAuto());
        }
    }

    public class NDxfWriterTests
    {
        /// <summary>
        /// The StreamWriter is flushed before the bytes are read. Splitting on '\n' and trimming
        /// '\r' lets either line ending match, and blank lines are dropped.
        /// </summary>
        static string[] Write(Rectang extents, Action<NDxfWriter> draw)
        {
            var ms = new MemoryStream();
            var sw = new StreamWriter(ms);
            using (var w = new NDxfWriter(sw, extents))
                draw(w);
            sw.Flush();
            return System.Text.Encoding.UTF8.GetString(ms.ToArray()).Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
        }

        /// <summary>
        /// Returns the first index at which seq appears as a contiguous run of lines, or -1. The
        /// callers test for &gt; 0 since a match never starts the file.
        /// </summary>
        static int IndexOf(string[] lines, params string[] seq)
        {
            for (int i = 0; i + seq.Length <= lines.Length; i++)
                if (lines.Skip(i).Take(seq.Length).SequenceEqual(seq))
                    return i;
            return -1;
        }

        [Fact]
        public void WritesHeaderTablesEntitiesAndEnd()
        {
            // The extents span x 10..110 and y 20..70; the expected headers pair code 10 with x
            // and code 20 with y.
            string[] dxf = Write(new Rectang(10, 110, 70, 20), w =>
            {
                w.PrepareForEntityOutput();
                w.Line(new Point(10, 20), new Point(110, 70));
                w.Polyline(new[] { new Point(0, 0), new Point(5, 0), new Point(5, 5) }, true);
            });

            Assert.True(IndexOf(dxf, "$EXTMAX", "10", "110", "20", "70") > 0);
            Assert.True(IndexOf(dxf, "$EXTMIN", "10", "10", "20", "20") > 0);
            Assert.True(IndexOf(dxf, "$LIMMIN", "10", "10", "20", "20") > 0);
            // Default line types and layer "0" are written when none were defined.
            Assert.True(IndexOf(dxf, "LTYPE", "2", "DASHDOT", "70", "64", "3", "DASHDOT", "72", "65", "73", "4", "40", "2") > 0);
            Assert.True(IndexOf(dxf, "LTYPE", "2", "CONTINUOUS", "70", "64", "3", "CONTINUOUS", "72", "65", "73", "0", "40", "0", "0", "LTYPE") > 0);
            Assert.True(IndexOf(dxf, "LAYER", "70", "0", "2", "0", "62", "18", "6", "CONTINUOUS") > 0);
            // The LINE is on layer 0 and runs from (10, 20) to (110, 70) through codes 10/20 and
            // 11/21.
            Assert.True(IndexOf(dxf, "LINE", "8", "0", "10", "10", "20", "20", "11", "110", "21", "70") > 0);
            // A closed polyline repeats its first vertex before SEQEND.
            int pl = IndexOf(dxf, "POLYLINE", "8", "0", "66", "1");
            Assert.True(pl > 0);
            // Three given points give four VERTEX entries because the polyline is closed.
            Assert.Equal(4, dxf.Skip(pl).TakeWhile(l => l != "SEQEND").Count(l => l == "VERTEX"));
            Assert.True(IndexOf(dxf, "VERTEX", "8", "0", "10", "0", "20", "0", "0", "SEQEND") > 0);
            // The file ends with the section close followed by the 0 EOF pair.
            Assert.Equal(new[] { "ENDSEC", "0", "EOF" }, dxf.Skip(dxf.Length - 3));
        }

        [Fact]
        public void UsesDefinedLayersAndLineTypes()
        {
            // Decimals are written with a dot whatever the culture.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so "0.75" and "1.5" below would not
            // match if the writer followed the thread culture. The culture is restored in finally,
            // even when Write throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            string[] lines;
            try
            {
                lines = Write(new Rectang(0, 1, 1, 0), w =>
                {
                    // Definitions come before PrepareForEntityOutput and entities after it, as in
                    // the first test. The pattern "0.5|-0.25" becomes two code 49 entries, counted
                    // as 2 under code 73.
                    w.DefineLineType("HIDDEN", "0.5|-0.25", 0.75);
                    w.DefineLayer("Cut", NDxfWriter.LineType.DASH, 0x101);
                    w.PrepareForEntityOutput();
                    w.SetWorkingLayer("Cut");
                    w.Vertex(new Point(1.5, 2), 0.5);
                });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.True(IndexOf(lines, "LTYPE", "2", "HIDDEN", "70", "64", "3", "HIDDEN", "72", "65", "73", "2", "40", "0.75", "49", "0.5", "49", "-0.25") > 0);
            // Once a line type is defined, the default DASHDOT is not written, and once a layer is
            // defined, layer "0" is absent.
            Assert.Equal(-1, IndexOf(lines, "2", "DASHDOT"));
            Assert.True(IndexOf(lines, "LAYER", "70", "0", "2", "Cut", "62", "1", "6", "DASH") > 0);
            Assert.Equal(-1, IndexOf(lines, "2", "0", "62"));
            // The vertex lands on the working layer Cut at (1.5, 2), with its bulge 0.5 under code
            // 42.
            Assert.True(IndexOf(lines, "VERTEX", "8", "Cut", "10", "1.5", "20", "2", "42", "0.5") > 0);
        }
    }
}
