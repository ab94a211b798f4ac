/*
 * Draws a report item as a WPF rectangle filled with an image brush, or as a thin black dashed
 * outline when the item has no image data. MakeRawVisual returns the bare shape, while
 * RenderVisuals also sizes it, applies the item's four margins and adds it to the render context.
 */
using System;
using System.Text;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

namespace Atom.Report
{
    [Shiftable("Atom.BitmapRItem", 2)]
    class BitmapRItem : RItem
    {
        public static EProp[] AvailableProps = new EProp[] { EProp.ImageBuffer, EProp.StretchMode, EProp.TileMode };

        public override System.Windows.FrameworkElement MakeRawVisual()
        {
            // Going through dynamic means TileMode, StretchMode and the margins are looked up only
            // at run time.
            dynamic self = this;
            var data = Get(EProp.ImageData) as ImageSource;
            if (data == null)
            {
                // WPF dash values are multiples of StrokeThickness, so at 0.5 this draws dashes
                // 0.5 long with gaps of 1.
                var collection = Converter.Convert<DoubleCollection>("1,2");
                return new Rectangle()
                {
                    Stroke = Brushes.Black,
                    StrokeThickness = 0.5,
                    StrokeDashArray = collection
                };
            }
            var rect = new Rectangle();
            rect.Fill = new ImageBrush()
            {
                ImageSource = data,
                TileMode = self.TileMode,
                Stretch = self.StretchMode,
            };
            return rect;
        }

        internal override bool RenderVisuals(RenderContext context)
        {
            dynamic self = this;
            var data = Get(EProp.ImageData) as ImageSource;
            Rectangle rect;
            if (data != null)
            {
                rect = new Rectangle();
                rect.Fill = new ImageBrush()
                {
                    ImageSource = data,
                    TileMode = self.TileMode,
                    Stretch = self.StretchMode,
                };
                // Only the image branch is given an explicit size; the outline keeps whatever size
                // layout assigns it.
                rect.Width = Rect.Width;
                rect.Height = Rect.Height;
            }
            else
            {
                rect = new Rectangle()
                {
                    Stroke = Brushes.Black,
                    StrokeThickness = 0.5,
                    StrokeDashArray = Converter.Convert<DoubleCollection>("1,2")
                };
            }
            rect.Margin = new Thickness(self.LeftMargin, self.TopMargin, self.RightMargin, self.BottomMargin);
            // A flowing item is placed at FlowXPos instead of its own left edge.
            context.AddVisual(rect, CanFlow ? FlowXPos : Rect.Left);
            return true;
        }
    }
}
