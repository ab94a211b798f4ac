/*
 * Feeds hand-built DXF text to DXFAnalyzer.Analyse and checks the XML summary it returns: overall
 * width and height, total linear length, and holes, shapes and rectangles grouped with a quantity.
 * Pairs and the two polyline builders write the group-code and value lines. Each test loads the
 * returned string into an XmlDocument and reads attributes of the root or of its first Hole, Shape
 * or Rectangle child.
 */
using System.Xml;
using Xunit;

namespace Lorrania.Tests.DXFAnalyzer
{
    public class DXFAnalyzerTests
    {
        /// <summary>
        /// Writes each argument on its own line, so arguments alternate group code and value; a
        /// number is written with the current culture's ToString.
        /// </summary>
        static string Pairs(params object[] codeValues)
        {
            var sb = new System.Text.StringBuilder();
            foreach (object o in codeValues)
                sb.Append(o).Append('\n');
            return sb.ToString();
        }

        /// <summary>
        /// Code 90 carries the vertex count, xy.Length / 2, and code 70 is 1, the closed flag; each
        /// x,y pair becomes a 10/20 vertex.
        /// </summary>
        static string LwPolyline(string handle, params double[] xy)
        {
            var sb = new System.Text.StringBuilder(Pairs(0, "LWPOLYLINE", 5, handle, 90, xy.Length / 2, 70, 1));
            for (int i = 0; i < xy.Length; i += 2)
                sb.Append(Pairs(10, xy[i], 20, xy[i + 1]));
            return sb.ToString();
        }

        [Fact]
        public void SummarisesBoundsLengthHolesAndShapes()
        {
            // Bounds trace: x runs 0 to 100 along the line, and y runs 0 to 25.04 at the top of
            // the second circle (20 + 5.04); the BLOCK circle at 500,500 must not count, or Width
            // would reach 501.
            string dxf = Pairs(0, "SECTION", 2, "ENTITIES")
                + Pairs(0, "LINE", 10, 0, 20, 0, 11, 100, 21, 0)
                + Pairs(0, "CIRCLE", 10, 50, 20, 20, 40, 5)
                + Pairs(0, "CIRCLE", 10, 80, 20, 20, 40, 5.04)
                + LwPolyline("A1", 0, 0, 10, 0, 5, 8)      // triangle
                + LwPolyline("A2", 60, 0, 70, 0, 65, 8)    // same triangle elsewhere
                + Pairs(0, "BLOCK", 0, "CIRCLE", 10, 500, 20, 500, 40, 1, 0, "ENDBLK")
                + Pairs(0, "ENDSEC", 0, "EOF");

            var doc = new XmlDocument();
            doc.LoadXml(new global::DXFAnalyzer.DXFAnalyzer().Analyse(dxf));
            XmlElement root = doc.DocumentElement;

            Assert.Equal("100", root.GetAttribute("Width"));
            Assert.Equal("25.04", root.GetAttribute("Height"));
            // The line's 100, two circumferences, and two triangle perimeters, each 10 plus twice
            // the slanted side sqrt(5² + 8²).
            double expected = 100 + 2 * System.Math.PI * (5 + 5.04) + 2 * (10 + 2 * System.Math.Sqrt(25 + 64));
            Assert.Equal(expected, double.Parse(root.GetAttribute("LinearLength")), 6);

            XmlElement hole = (XmlElement)root.SelectSingleNode("Hole");
            // Radii 5 and 5.04 are reported together as one hole of radius 5, quantity 2.
            Assert.Equal("5", hole.GetAttribute("Radius"));
            Assert.Equal("2", hole.GetAttribute("Quantity"));

            XmlElement shape = (XmlElement)root.SelectSingleNode("Shape");
            // The triangle shifted 60 along x counts as the same shape, listed under the first
            // handle.
            Assert.Equal("A1", shape.GetAttribute("Id"));
            Assert.Equal("2", shape.GetAttribute("Quantity"));
        }

        [Fact]
        public void OpenOutlineIsNoShapeAndRectanglesCountBySize()
        {
            // With 70 set to 0 this three-vertex outline stays open and gives no shape; R1 and R2
            // are both 20 by 10.
            string open = Pairs(0, "LWPOLYLINE", 5, "B1", 90, 3, 70, 0, 10, 0, 20, 0, 10, 4, 20, 0, 10, 4, 20, 3);
            string dxf = open + LwPolyline("R1", 0, 0, 20, 0, 20, 10, 0, 10) + LwPolyline("R2", 30, 0, 50, 0, 50, 10, 30, 10)
                + Pairs(0, "EOF");

            var doc = new XmlDocument();
            doc.LoadXml(new global::DXFAnalyzer.DXFAnalyzer().Analyse(dxf));
            Assert.Null(doc.DocumentElement.SelectSingleNode("Shape"));
            XmlElement rect = (XmlElement)doc.DocumentElement.SelectSingleNode("Rectangle");
            Assert.Equal("20", rect.GetAttribute("Width"));
            Assert.Equal("2", rect.GetAttribute("Quantity"));
        }

        [Fact]
        public void PolylineBoundsComeFromItsVerticesAlone()
        {
            // Two 60 x 40 rectangles away from the origin; each POLYLINE header carries its own 0,0 point.
            string dxf = Polyline("P1", 100, 100, 160, 100, 160, 140, 100, 140)
                + Polyline("P2", 200, 150, 260, 150, 260, 190, 200, 190) + Pairs(0, "EOF");

            var doc = new XmlDocument();
            doc.LoadXml(new global::DXFAnalyzer.DXFAnalyzer().Analyse(dxf));
            // Width is 260 - 100 = 160 and height 190 - 100 = 90; counting the headers' 0,0 would
            // make them 260 and 190.
            Assert.Equal("160", doc.DocumentElement.GetAttribute("Width"));
            Assert.Equal("90", doc.DocumentElement.GetAttribute("Height"));
            Assert.Equal("2", ((XmlElement)doc.DocumentElement.SelectSingleNode("Rectangle")).GetAttribute("Quantity"));
        }

        static string Polyline(string handle, params double[] xy)
        {
            // The header carries its own 10/20 point at 0,0 and flag 70 = 1; vertices follow as
            // VERTEX entities, and SEQEND ends the sequence.
            var sb = new System.Text.StringBuilder(Pairs(0, "POLYLINE", 5, handle, 10, 0, 20, 0, 70, 1));
            for (int i = 0; i < xy.Length; i += 2)
                sb.Append(Pairs(0, "VERTEX", 10, xy[i], 20, xy[i + 1], 70, 0));
            return sb.Append(Pairs(0, "SEQEND")).ToString();
        }

        [Fact]
        public void EmptyDrawingHasUnknownBounds()
        {
            var doc = new XmlDocument();
            doc.LoadXml(new global::DXFAnalyzer.DXFAnalyzer().Analyse(Pairs(0, "EOF")));
            Assert.Equal("Unknown", doc.DocumentElement.GetAttribute("Width"));
        }

        [Fact]
        public void ReadsDotDecimalsWhateverTheCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator; the values are passed as strings so the
            // DXF keeps dots, and Width 100.5 - 0.5 = 100 shows they were read with a dot.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(new global::DXFAnalyzer.DXFAnalyzer().Analyse(Pairs(0, "LINE", 10, "0.5", 20, "0", 11, "100.5", 21, "2") + Pairs(0, "EOF")));
                Assert.Equal("100", doc.DocumentElement.GetAttribute("Width"));
            }
            finally
            {
                // Restores the thread's culture so that later tests on this thread run under it
                // again.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
