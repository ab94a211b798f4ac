using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using PdfSharp.Drawing;

namespace Atom.PDF
{
    /// <summary>
    /// NotNull is not called within Atom.PDF. The To... methods carry WPF values over to the
    /// PDFsharp (GDI+ build) types that VisualPDF draws with.
    /// </summary>
    static class Extensions
    {
        /// <summary>
        /// True when either component is non-zero, i.e. the vector is not the zero vector.
        /// </summary>
        public static bool NotNull(this Vector v)
        {
            return v.X != 0 || v.Y != 0;
        }

        public static XPoint ToXPoint(this Point p) { return new XPoint(p.X, p.Y); }

        public static XRect ToXRect(this Rect r) { return new XRect(r.X, r.Y, r.Width, r.Height); }

        public static XColor ToXColor(this Color c) { return XColor.FromArgb(c.A, c.R, c.G, c.B); }

        /// <summary>
        /// The bitmap goes over as PNG, keeping its pixels and transparency.
        /// </summary>
        public static XImage ToXImage(this BitmapSource bs)
        {
            PngBitmapEncoder enc = new PngBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(bs));
            MemoryStream ms = new MemoryStream();
            enc.Save(ms);
            ms.Position = 0;
            return XImage.FromStream(ms);
        }
    }
}
