/*
 * Turns WPF visual trees into PDFsharp drawing calls on the pages of a PdfDocument. The page size
 * is chosen at construction, either the standard size nearest to a given width and height or one
 * named by string. The public drawing and measuring calls set a translation and scale on the
 * graphics context, give a parentless element one render pass through BriefShow, and then walk the
 * visual tree. Each visual's offset is pushed as a translation, its DrawingGroup is converted
 * shape by shape, and the bottom-right of its bounds widens the reported extent. The page and
 * graphics context are created lazily, so Landscape must be set before the page it should affect
 * is created.
 */
using System;

using System.Linq;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace Atom.PDF
{
    public class VisualPDF
    {
        /// <summary>
        /// Weights that MakeXFont treats as bold. Any other weight, such as Normal or Medium, gives
        /// a non-bold font.
        /// </summary>
        private static FontWeight[] sBolds = new[] {
            FontWeights.Bold,           FontWeights.DemiBold,       FontWeights.ExtraBlack, 
            FontWeights.ExtraBold,      FontWeights.Heavy,          FontWeights.SemiBold,
            FontWeights.UltraBlack,     FontWeights.UltraBold
        };

        private PageSize            PgSize;
        private PdfDocument         Doc;
        private PdfPage             mPage = null;
        private XGraphics           mDC = null;
        private bool                mLandscape = false;

        /// <summary>
        /// Picks the standard size whose width and height differ least, as a sum of absolute
        /// differences, from the request. For example, 600 by 850 against a 595 by 842 size scores
        /// 5 + 8 = 13. Because the comparison is strict, a tie keeps the earlier enum value.
        /// Orientation is not compared; it comes from Landscape.
        /// </summary>
        public VisualPDF(double width, double height)
        {
            PgSize = PageSize.A4;

            double fDelta = double.MaxValue;
            foreach (var lPgSize in Enum.GetValues(typeof(PageSize)))
            {
                if ((PageSize)lPgSize == PageSize.Undefined)
                    continue;

                XSize siz = PageSizeConverter.ToSize((PageSize)lPgSize);

                double fDelta2 = Math.Abs(siz.Width - width) + Math.Abs(siz.Height - height);
                if (fDelta2 < fDelta)
                {
                    fDelta = fDelta2;
                    PgSize = (PageSize)lPgSize;
                }
            }
            Doc = new PdfDocument();
            Doc.PageLayout = PdfPageLayout.SinglePage;
        }

        /// <summary>
        /// The name must match a PageSize member as Enum.Parse reads it. Any parse failure,
        /// including a null string, is rethrown as ArgumentException.
        /// </summary>
        public VisualPDF(string pagesize)
        {
            Doc = new PdfDocument();

            try
            {
                PgSize = (PageSize)Enum.Parse(typeof(PageSize), pagesize);
            }
            catch (Exception)
            {
                throw new ArgumentException(string.Format("Invalid page size: {0}", pagesize));
            }
        }

        /// <summary>
        /// The returned size is the extent drawn to the right of and below (x, y), in page units
        /// after scaling. It is read from the transformed bounds, so an element 100 by 50 at scale
        /// 2 yields 200 by 100. Because xmax and ymax start at x and y, neither dimension is ever
        /// negative.
        /// </summary>
        public Size AddContent(FrameworkElement elem, double fScale, double x, double y)
        {
            DC.Save();
            DC.TranslateTransform(x, y);
            DC.ScaleTransform(fScale);

            // An element with no parent has not been laid out or rendered, so it has no drawing
            // content yet. ShowDialog blocks until BriefShow closes after its first render.
            if (elem.Parent == null)
            {
                BriefShow br = new BriefShow(elem);
                br.ShowDialog();
            }

            double xmax = x, ymax = y;
            Render(elem, ref xmax, ref ymax, true);

            // Restore pairs with the Save above, so this call's translation and scale do not carry
            // into later calls.
            DC.Restore();

            return new Size(xmax - x, ymax - y);
        }

        /// <summary>
        /// Unlike the element overload, this one gives no render pass. The visual must already have
        /// drawing content, or nothing is drawn and the size stays zero.
        /// </summary>
        public Size AddContent(Visual visual, double fScale, double x, double y)
        {
            DC.Save();
            DC.TranslateTransform(x, y);
            DC.ScaleTransform(fScale);

            double xmax = x, ymax = y;
            Render(visual, ref xmax, ref ymax, true);

            DC.Restore();

            return new Size(xmax - x, ymax - y);
        }

        /// <summary>
        /// Walks the tree without drawing and with no translation. The result is the far corner
        /// measured from the origin in scaled units. Reading DC still creates the first page if
        /// none exists.
        /// </summary>
        public Size MeasureContent(FrameworkElement elem, double fScale)
        {
            DC.Save();
            DC.ScaleTransform(fScale);

            if (elem.Parent == null)
            {
                BriefShow br = new BriefShow(elem);
                br.ShowDialog();
            }

            double xmax = 0, ymax = 0;
            Render(elem, ref xmax, ref ymax, false);

            DC.Restore();

            return new Size(xmax, ymax);
        }

        /// <summary>
        /// The glyph run is re-emitted as its character string at the baseline origin. PDFsharp
        /// places the glyphs itself, so WPF's per-glyph advances are not carried over.
        /// </summary>
        private void Draw(GlyphRunDrawing td)
        {
            GlyphRun gr = td.GlyphRun;
            string str = new string(gr.Characters.ToArray());
            GlyphTypeface gtf = gr.GlyphTypeface;
            
            DC.DrawString(str, MakeXFont(gtf, gr.FontRenderingEmSize), MakeXBrush(td.ForegroundBrush), gr.BaselineOrigin.ToXPoint());
        }

        /// <summary>
        /// Rectangles, ellipses and lines are stroked and filled directly. A StreamGeometry is
        /// converted to the outline of its stroke and filled with the pen's brush, so its own fill
        /// brush is not used there. The fallback pen only serves that widening step.
        /// </summary>
        private void Draw(GeometryDrawing gd)
        {
            Geometry geom = gd.Geometry;
            Pen pen = gd.Pen ?? new Pen(Brushes.Transparent, 1);
            XPen xpen = MakeXPen(gd.Pen);
            XBrush xbrush = MakeXBrush(gd.Brush);

            RectangleGeometry rg = geom as RectangleGeometry;
            if (rg != null)
            {
                DC.DrawRectangle(xpen, xbrush, rg.Rect.ToXRect());
                return;
            }

            EllipseGeometry eg = geom as EllipseGeometry;
            if (eg != null)
            {
                // Centre and radii are converted to a bounding box. For example, centre (50,40)
                // with radii 20 and 10 becomes a box at (30,30) of size 40 by 20.
                DC.DrawEllipse(xpen, xbrush, eg.Center.X - eg.RadiusX, eg.Center.Y - eg.RadiusY, eg.RadiusX * 2, eg.RadiusY * 2);
                return;
            }

            LineGeometry lg = geom as LineGeometry;
            if (lg != null)
            {
                DC.DrawLine(xpen, lg.StartPoint.ToXPoint(), lg.EndPoint.ToXPoint());
                return;
            }

            StreamGeometry sg = geom as StreamGeometry;
            if (sg != null)
            {
                XGraphicsPath path = new XGraphicsPath();
                // Widening turns the stroke into a filled area. Flattening then reduces every
                // curve to straight segments, which is why the loop below only handles line and
                // polyline segments.
                PathGeometry pg = sg.GetWidenedPathGeometry(pen).GetFlattenedPathGeometry();

                // Any other fill rule leaves the path at its default fill mode.
                if (pg.FillRule == FillRule.Nonzero)
                    path.FillMode = XFillMode.Winding;

                foreach (PathFigure pf in pg.Figures)
                {
                    path.StartFigure();
                    // next tracks the current point, since every added line runs from it to the
                    // segment's end.
                    Point next = pf.StartPoint;
                    foreach (PathSegment ps in pf.Segments)
                    {
                        LineSegment ls = ps as LineSegment;
                        if (ls != null)
                        {
                            path.AddLine(next.ToXPoint(), ls.Point.ToXPoint());
                            next = ls.Point;
                            continue;
                        }
                        PolyLineSegment pls = ps as PolyLineSegment;
                        if (pls != null)
                        {
                            for (int it = 0; it < pls.Points.Count; it++)
                            {
                                path.AddLine(next.ToXPoint(), pls.Points[it].ToXPoint());
                                next = pls.Points[it];
                            }
                            continue;
                        }
                        Debug.Print("Unsupported PathSegment type {0}", ps.GetType());
                    }
                    if (pf.IsClosed)
                        path.CloseFigure();
                }
                // No pen is passed because the path already is the stroke's outline.
                DC.DrawPath(null, MakeXBrush(pen.Brush), path);
                return;
            }

            Debug.Print("Unsupported GeometryDrawing {0}", gd.GetType());
        }

        /// <summary>
        /// Only bitmap sources are drawn; any other image source is skipped without a message. Each
        /// call converts the bitmap through PNG again.
        /// </summary>
        private void Draw(ImageDrawing id)
        {
            BitmapSource bs = id.ImageSource as BitmapSource;
            if (bs != null)
            {
                XImage img = bs.ToXImage();
                DC.DrawImage(img, id.Rect.ToXRect());
            }
        }

        /// <summary>
        /// Nested groups are handled by recursion. Each child is matched against the supported
        /// drawing kinds in turn.
        /// </summary>
        private void Draw(DrawingGroup group)
        {
            foreach (Drawing child in group.Children)
            {
                DrawingGroup gchild = child as DrawingGroup;
                if (gchild != null)
                {
                    Draw(gchild);
                    continue;
                }
                GlyphRunDrawing grd = child as GlyphRunDrawing;
                if (grd != null)
                {
                    Draw(grd);
                    continue;
                }
                GeometryDrawing gd = child as GeometryDrawing;
                if (gd != null)
                {
                    Draw(gd);
                    continue;
                }
                ImageDrawing id = child as ImageDrawing;
                if (id != null)
                {
                    Draw(id);
                    continue;
                }
                Debug.Print("Unsupported DrawingGroup {0}", group.GetType());
            }
        }

        /// <summary>
        /// A null brush stays null, so PDFsharp draws no fill. Solid colours keep their alpha.
        /// Every other brush type, such as a gradient, becomes white.
        /// </summary>
        private XBrush MakeXBrush(Brush brush)
        {
            if (brush == null) return null;
            SolidColorBrush scb = brush as SolidColorBrush;
            if (scb != null)
                return new XSolidBrush(scb.Color.ToXColor());
            return XBrushes.White;
        }

        /// <summary>
        /// A missing or non-solid brush gives a black pen. Caps other than Flat and Square, such as
        /// Round and Triangle, become round.
        /// </summary>
        private XPen MakeXPen(Brush brush, double thickness, PenLineCap cap, PenLineJoin join)
        {
            SolidColorBrush scb = brush as SolidColorBrush ?? Brushes.Black;
            XPen res = new XPen(scb.Color.ToXColor(), thickness);
            switch (cap)
            {
                case PenLineCap.Flat:
                    res.LineCap = XLineCap.Flat;
                    break;
                case PenLineCap.Square:
                    res.LineCap = XLineCap.Square;
                    break;
                default: 
                    res.LineCap = XLineCap.Round;
                    break;
            }
            switch (join)
            {
                case PenLineJoin.Bevel:
                    res.LineJoin = XLineJoin.Bevel;
                    break;
                case PenLineJoin.Miter:
                    res.LineJoin = XLineJoin.Miter;
                    break;
                case PenLineJoin.Round:
                    res.LineJoin = XLineJoin.Round;
                    break;
            }
            return res;
        }

        /// <summary>
        /// A null pen gives a null XPen, so the shape gets no outline. Only StartLineCap is passed,
        /// so it sets the cap for both ends.
        /// </summary>
        private XPen MakeXPen(Pen pen)
        {
            if (pen == null) return null;
            return MakeXPen(pen.Brush, pen.Thickness, pen.StartLineCap, pen.LineJoin);
        }

        /// <summary>
        /// The family is the first entry in the typeface's name dictionary. Both italic and oblique
        /// map to italic. Unicode encoding lets characters outside the ANSI range be written.
        /// </summary>
        private XFont MakeXFont(GlyphTypeface gtf, double fSize)
        {
            string family = gtf.FamilyNames.Values.First();
            bool italic = gtf.Style == FontStyles.Italic || gtf.Style == FontStyles.Oblique;
            FontStyle style = gtf.Style;
            XFontStyle xstyle = XFontStyle.Regular;

            if (sBolds.Contains(gtf.Weight))
            {
                xstyle = italic ? XFontStyle.BoldItalic : XFontStyle.Bold;
            }
            else
            {
                if (italic)
                    xstyle = XFontStyle.Italic;
            }
            XPdfFontOptions opts = new XPdfFontOptions(PdfFontEncoding.Unicode);
            
            return new XFont(family, fSize, xstyle, opts);
        }

        /// <summary>
        /// Saves state only for a non-zero offset. The return value tells the caller whether a
        /// matching Restore is owed, keeping Save and Restore balanced.
        /// </summary>
        private bool PushOffset(Visual visual)
        {
            Vector offset = VisualTreeHelper.GetOffset(visual);
            if (offset.X != 0 || offset.Y != 0)
            {
                DC.Save();
                DC.TranslateTransform(offset.X, offset.Y);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depth-first walk. The offset is pushed before the visual's own drawing and its children,
        /// so descendants inherit the translation. Only the bottom-right of each drawing's bounds,
        /// mapped through the current transform, widens the extent. Objects that are not Visuals
        /// are not drawn, but their children are still walked.
        /// </summary>
        private void Render(DependencyObject obj, ref double xmax, ref double ymax, bool iRender)
        {
            Visual visual = obj as Visual;
            bool push = false;
            if (visual != null)
            {
                push = PushOffset(visual);
                DrawingGroup dg = VisualTreeHelper.GetDrawing(visual);
                if (dg != null)
                {
                    XMatrix m = DC.Transform;
                    XPoint br = m.Transform(dg.Bounds.BottomRight.ToXPoint());
                    if (iRender)
                        Draw(dg);
                    xmax = Math.Max(xmax, br.X);
                    ymax = Math.Max(ymax, br.Y);
                }
            }

            int nChildren = VisualTreeHelper.GetChildrenCount(obj);
            for (int it = 0; it < nChildren; it++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, it);
                Render(VisualTreeHelper.GetChild(obj, it), ref xmax, ref ymax, iRender);
            }
            // Restoring after the children keeps this offset from reaching the following siblings.
            if (push)
                DC.Restore();
        }

        /// <summary>
        /// Uses the current PgSize and Landscape. Clearing mDC makes the next DC access bind a new
        /// graphics context to this page.
        /// </summary>
        public void NewPage()
        {
            mPage = Doc.AddPage();
            mPage.Size = PgSize;
            mPage.Orientation = Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
            mDC = null;
        }

        /// <summary>
        /// Reading this creates the first page if none exists yet.
        /// </summary>
        public Size Size
        {
            get
            {
                return new Size(Page.Width, Page.Height);
            }
        }

        /// <summary>
        /// Adds a blank page when nothing was drawn, so the saved file always has at least one
        /// page.
        /// </summary>
        public void SaveTo(string file)
        {
            if (Doc.PageCount == 0)
                NewPage();
            Doc.Save(file);
        }

        /// <summary>
        /// Read only when a page is created, so it must be set before NewPage or before the first
        /// drawing call.
        /// </summary>
        public bool Landscape
        {
            get { return mLandscape; }
            set { mLandscape = value; }
        }

        PdfPage Page
        {
            get
            {
                if (mPage == null)
                    NewPage();
                return mPage;
            }
        }

        /// <summary>
        /// Bound to the current page on first use. Any drawing or measuring call therefore creates
        /// the first page implicitly.
        /// </summary>
        XGraphics DC
        {
            get
            {
                if (mDC == null)
                    mDC = XGraphics.FromPdfPage(Page);
                return mDC;
            }
        }
    }
}
