/*
 * SizingBorder wraps a report item's visual in a translucent blue frame on a section canvas so the
 * user can resize it by dragging edges or corners, snapping to the report's grid size. Mouse move
 * sorts the pointer into a hit zone and sets the cursor; mouse down captures the mouse and records
 * the start point and child rectangle; later moves rebuild the bounds from that snapshot and write
 * them to the item; mouse up releases capture. RectangleRItem builds WPF rectangles from its
 * dynamically resolved fill, stroke and margin values.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;
using System.Windows.Shapes;

using Atom;

namespace Atom.Report {
    class SizingBorder : System.Windows.Controls.Border {
        const double Border = 3;
        Point mpt0; Rect mrc0; Report mReport;
        RItem mItem; bool miDragging; int mHit;
        public SizingBorder(RItem item, FrameworkElement visual) {
            this.mReport = ((this.mItem = item)).Section.Report;
            this.BorderThickness = new Thickness(Border);
            SolidColorBrush br = new SolidColorBrush(Colors.Blue);
            br.Opacity = 0.35; Brush br0 = br; this.Background = br; this.BorderBrush = br0;
            this.SetChild(visual);
        }
        /// <summary>
        /// The frame is the child's size plus Border on each side and is shifted up-left by Border:
        /// a 100x40 visual at (10,20) gives a 106x46 frame at (7,17).
        /// </summary>
        public void SetChild(FrameworkElement visual) {
            this.Width = visual.Width + 2 * Border;
            this.Height = visual.Height + 2 * Border;
            Canvas.SetLeft(this, Canvas.GetLeft(visual) - Border);
            Canvas.SetTop(this, Canvas.GetTop(visual) - Border);
            this.Child = visual;
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            double sz = mReport.GridSize;
            if (miDragging) {
                Point pt1 = MousePosition.Get(mItem.Section.Canvas);
                double L = mrc0.Left, R = mrc0.Right, T = mrc0.Top, B = mrc0.Bottom;
                // Offsets are rounded by the grid size, measured from the press point rather than
                // the last move, so rounding error does not build up.
                double dx = RExtensions.Round(pt1.X - mpt0.X, sz),
                       dy = RExtensions.Round(pt1.Y - mpt0.Y, sz);
                // The tens digit of mHit is the horizontal zone (1 left, 2 middle, 3 right) and
                // the units digit is the vertical one. Middle zones leave both edges as they were.
                // With sz 10 and R 100, dragging the left edge to 120 clamps L to 90, keeping at
                // least one grid step.
                switch (mHit / 10) {
                case 1: L = Math.Min(mrc0.Left + dx, R-sz); break;
                case 3: R = Math.Max(mrc0.Right + dx, L+sz); break;
                }
                switch (mHit % 10) {
                case 1: T = Math.Min(mrc0.Top+dy, B-sz); break;
                case 3: B = Math.Max(mrc0.Bottom + dy, T+sz); break;
                }
                double w = R - L, h = B - T;
                this.Width = w + 2 * Border; this.Height = h + 2 * Border;
                Canvas.SetLeft(this, L - Border); Canvas.SetTop(this, T - Border);
                mItem.Rect = new Rect(L, T, w, h);
            }
            else {
                // Edge zones are 2*Border, or 6 pixels, deep from each side of the frame.
                int hh = 1, vh = 1;
                Point pt = MousePosition.Get(this);
                if (pt.X >= this.Width - 2 * Border) hh = 3;
                else if (pt.X > 2 * Border)          hh = 2;
                if (pt.Y >= this.Height - 2 * Border) vh = 3;
                else if (pt.Y > 2 * Border)           vh = 2;
                mHit = hh * 10 + vh;
                switch (mHit) {
                case 11: case 33: this.Cursor = Cursors.SizeNWSE; break;
                case 13: case 31: this.Cursor = Cursors.SizeNESW; break;
                case 21: case 23: this.Cursor = Cursors.SizeNS;   break;
                case 12: case 32: this.Cursor = Cursors.SizeWE;   break;
                default:          this.Cursor = Cursors.SizeAll;  break;
                }
            }
        }
        protected override void OnMouseDown(MouseButtonEventArgs e) {
            // Zone 22, the centre, starts no drag.
            if (miDragging == true || mHit == 22) return;
            if (Mouse.Capture(this)) {
                mpt0 = MousePosition.Get(mItem.Section.Canvas);
                FrameworkElement fe = (FrameworkElement)this.Child;
                // The start rectangle comes from the child's Canvas.Left and Canvas.Top values and
                // its Width and Height.
                mrc0 = new Rect(new Point(Canvas.GetLeft(this.Child), Canvas.GetTop(this.Child)),
                                new Size (fe.Width, fe.Height));
                miDragging = true; 
                e.Handled = true;
            }
        }
        protected override void OnMouseUp(MouseButtonEventArgs e) {
            if (miDragging == true) {
                miDragging = false;
                Mouse.Capture(null);
            }
        }
    }

    [Shiftable("Atom.RectangleRItem", 2)]
    class RectangleRItem : RItem {
        public static EProp[] AvailableProps = new EProp[] {
            EProp.FillColor, EProp.StrokeColor, EProp.StrokeThickness
        };

        public override FrameworkElement MakeRawVisual() {
            // Fill, Stroke and StrokeThickness are bound at run time through dynamic, so a missing
            // member throws only when the visual is built.
            dynamic ld = this;
            return new Rectangle {
                Fill            = ld.Fill,
                Stroke          = ld.Stroke,
                StrokeThickness = ld.StrokeThickness
            };
        }

        internal override bool RenderVisuals(RenderContext context) {
            dynamic ld = this;
            Rectangle rc;
            rc = new Rectangle {
                Fill            = ld.Fill,
                Stroke          = ld.Stroke,
                StrokeThickness = ld.StrokeThickness,
                
                Height          = this.Rect.Height,
                Width           = this.Rect.Width,
                Margin          = new Thickness(ld.LeftMargin, ld.TopMargin, ld.RightMargin, ld.BottomMargin),
            };
            // The visual is placed at FlowXPos when the item can flow, otherwise at its own left
            // edge.
            context.AddVisual(rc, CanFlow ? this.FlowXPos: this.Rect.Left); 
            return true;
        }
    }
}
