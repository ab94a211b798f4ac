/*
 * Renders document and report thumbnails into bitmaps through WPF layout and stores report files
 * as documents in their callback's folder. Report thumbnails are encoded as PNG bytes and attached
 * to the uploaded document. It also selects the display fields of a profile and reads a field
 * value as a string. Property reflection is tried first, and a database query by ID is the
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

using Atom;
using DMSLib;
using Atom.Report;
using System.Windows.Ink;

namespace NorleFen
{
    public static class ReportHelper
    {
        public static UIElement GetThumbnail(int docid, bool iSmall)
        {
            // Without a registered thumbnail callback there is no element, and callers receive
            // null.
            if (MEntCallbacks.GetThumbnailCallback == null) return null;
            return MEntCallbacks.GetThumbnailCallback(docid, iSmall, null);
        }

        public static BitmapSource GetThumbnail(int docid, double width, double height)
        {
            // Get a thumbnail given size, which can swing both ways,
            // so adapt
            var a = width;
            var b = height;
            // Swaps the sides so that a is the shorter one, which makes the choice independent of
            // orientation.
            if (a > b)
            {
                var tmp = a; a = b; b = tmp;
            }
            var small = false;
            // Requests the small element when the short side is at most a third of the long side.
            // For 50×150, 50 <= 50.00001 is true; for 60×150 it is false.
            if (a <= 0.00001 + b / 3) small = true;
            var el = ReportHelper.GetThumbnail(docid, small); // small
            if (el == null) return null;
            // Create thumbnail vis
            return GetImageSource(el, width, height);
        }

        public static BitmapSource GetImageSource(UIElement elem, double width, double height)
        {
            // Special case where either is zero: take the element's desired size
            if ((width == 0) || (height == 0))
            {
                // A zero dimension is replaced by the element's desired size, rounded to the
                // nearest whole unit, so 120.4 becomes 120.
                elem.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                if (width == 0) width = (int)(elem.DesiredSize.Width + 0.5);
                if (height == 0) height = (int)(elem.DesiredSize.Height + 0.5);
            }
            // Create output providing surface
            var surf = new Border
            {
                Width = width,
                Height = height,
                Background = Brushes.Transparent
            };
            // Fit element, to set size
            surf.Child = new Viewbox { Child = elem };
            // Arranging at the full size lays out the border and Viewbox, so the element is scaled
            // to fit before it is rendered.
            surf.Arrange(new Rect(new Size(width, height)));
            surf.UpdateLayout(); // Not sure we need this
            // Render, for real
            var target = new RenderTargetBitmap((int)width, (int)height, 96, 96, PixelFormats.Pbgra32);
            target.Render(surf);
            // return thumbnail
            return target;
        }

        public static byte[] GetImageData(this BitmapSource image)
        {
            // A null image yields null instead of encoded data.
            if (image == null) return null;
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (var s = new MemoryStream())
            {
                encoder.Save(s);
                s.Flush();
                s.Position = 0;
                // ToArray copies the whole buffer whatever the stream position is.
                return s.ToArray();
            }
        }

        public static byte[] GetThumbnail(this Report rep, double width, double height)
        {
            // Get report thumbnail, you know the drill
            var e = rep.GetThumbnail(null);
            // Frames the report thumbnail in a 1-unit black border with 3 units of padding before
            // it is rendered.
            var surf = new Border
            {
                Width = width,
                Height = height,
                BorderBrush = Brushes.Black,
                BorderThickness = new Thickness(1),
                Padding = new Thickness(3)
            };
            surf.Child = new Viewbox { Child = e };
            surf.Arrange(new Rect(new Size(width, height)));
            surf.UpdateLayout();
            var target = new RenderTargetBitmap((int)width, (int)height, 96, 96, PixelFormats.Pbgra32);
            target.Render(surf);
            return target.GetImageData();
        }

        /// <summary>
        /// Fields whose NiceName is in this set are left out of every GetDisplayFields result.
        /// </summary>
        public static HashSet<string> sReportExclude = new HashSet<string>
        {
            "ID", "Folder", "Profile",
            "Created", "Master part", "Bend model",
            "Master model", "Hint"
        };
        public static int Upload(this Report rep, int idDoc = 0)
        {
            var cb = rep.Callback as Callbackbase;
            // A report whose callback is not a Callbackbase is not uploaded, and the given idDoc
            // is returned unchanged.
            if (cb == null) return idDoc;
            if (File.Exists(rep.Filename))
            {
                var strName = Path.GetFileName(rep.Filename);
                var idFolder = cb.Folder.ID;
                // Without an explicit ID, a document with the same file name in the callback's
                // folder is reused if one exists.
                if (idDoc == 0) idDoc = Document.ByFolderAndName(idFolder, strName)?.ID ?? 0;
                if (idDoc > 0) // Re-check-in logic
                {
                    // An existing document is checked in again only if the checkout succeeds; the
                    // thumbnail below is inserted in either case.
                    if (DMS.TryCheckout(idDoc, "Updating")) DMS.Checkin(idDoc, "Updated", rep.Filename);
                }
                else // New document entirely
                {
                    idDoc = DMS.ImportRawFile(idFolder, rep.Filename);
                }
                // Update thumbnail
                DMS.InsertThumbnail(idDoc, 1, rep.GetThumbnail(150, 200));
            }
            // Returns 0 when the file does not exist and no ID was passed in.
            return idDoc;
        }
        public static List<Field> GetDisplayFields(short profileid, IEnumerable<string> except = null)
        {
            var p = DMS.Profiles[profileid];
            var fields = new List<Field>();
            foreach (var f in p.AllFields)
            {
                // exclude base fields from default report selection
                if (ReportHelper.sReportExclude.Contains(f.NiceName)) continue;
                // exclude specific names, internal or fullname
                if ((except != null) && ((except.Contains(f.Name) || except.Contains(f.FullName)))) continue;
                // done
                fields.Add(f);
            }
            return fields;
        }

        public static bool GetDisplayValue(object obj, Field f, out string value)
        {
            object o = "";
            if (obj == null)
            {
                value = "";
                return false;
            }
            // Reads the property named like the field when there is one. Otherwise the column is
            // queried by the object's ID, and an object with neither leaves o as "".
            var p = obj.GetType().GetProperty(f.Name);
            if (p != null) o = p.GetValue(obj, null);
            else
            {
                p = obj.GetType().GetProperty("ID");
                if (p != null)
                {
                    // Direct fetch data from basic value
                    int id = DMS.Cast<int>(p.GetValue(obj, null));
                    o = DMS.Query<object>("SELECT {0} FROM {1} WHERE ID = {2}", f.SQLName, f.Owner.SQLName, id);
                }
            }
            if (o == null)
            {
                value = "";
                return false;
            }
            var mc = MEntUtil.GetConvertorFromSemantics(f.Semantics);
            // The semantics convertor produces the string form. A null result from it is also
            // reported as a failure.
            if (mc != null) o = mc.Convert(o, typeof(String), null, null);
            if (o == null)
            {
                value = "";
                return false;
            }
            value = o.ToString();
            return true;
        }
    }
}
