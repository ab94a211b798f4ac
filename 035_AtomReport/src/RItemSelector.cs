/*
 * Selects section items with a dashed rubber-band rectangle dragged over the section canvas.
 * Dragging below the start point draws a short-dash outline, and dragging above it switches to a
 * long-dash pattern and crossing mode. On drag end every item in the section is reselected against
 * the box: in crossing mode any item that touches it, otherwise only items wholly inside it. A
 * cancel only removes the outline.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Atom.Report
{
    class RItemSelector : SectionWidget
    {
        #region Data members

        bool miCrossing;
        Rectangle mRect;

        #endregion

        public RItemSelector(Section section, ReportPanel panel)
            : base(section, panel)
        {
        }

        protected override void DragAction(DragState state, Point ptAt)
        {
            switch (state)
            {
                case DragState.DragStart:
                    mCanvas.Children.Add(
                        mRect = new Rectangle
                        {
                            Stroke = new SolidColorBrush(Color.FromArgb(0xff, 0x40, 0x40, 0xc0))
                        }
                        );
                    break;

                case DragState.Dragging:
                    Canvas.SetLeft(mRect, System.Math.Min(ptAt.X, StartPoint.X) - 0.5);
                    Canvas.SetTop(mRect, System.Math.Min(ptAt.Y, StartPoint.Y) - 0.5);
                    mRect.Width = System.Math.Abs(ptAt.X - StartPoint.X) + 1;
                    mRect.Height = System.Math.Abs(ptAt.Y - StartPoint.Y) + 1;
                    string strDash = "2,2";
                    if (ptAt.Y < StartPoint.Y) // crossing
                    {
                        strDash = "2,2,6,2";
                        miCrossing = true;
                    }
                    mRect.StrokeDashArray = Converter.Convert<DoubleCollection>(strDash);
                    // Dividing by the panel scale keeps the outline about one screen unit thick at
                    // any zoom.
                    mRect.StrokeThickness = 1 / mPanel.Scale;
                    break;

                case DragState.DragEnd:
                case DragState.DragCancel:
                    mCanvas.Children.Remove(mRect);
                    if (state == DragState.DragEnd)
                    {
                        Rect rbox = new Rect((double)mRect.GetValue(Canvas.LeftProperty),
                            (double)mRect.GetValue(Canvas.TopProperty), mRect.Width, mRect.Height);
                        // Unmatched items get 0, so this replaces rather than extends the previous
                        // selection.
                        mSection.Items.ForEach(a => a.IsSelected = (miCrossing ? rbox.IntersectsWith(a.Rect) : rbox.Contains(a.Rect)) ? 1 : 0);
                    }
                    break;
            }
        }
    }
}
