/*
 * Changes a section's height by dragging, showing a dashed preview rectangle on the report canvas
 * at the section's top. The preview height is snapped to the grid and never negative. Only drag
 * end copies it into the section, and both end and cancel remove the preview.
 */
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;

namespace Atom.Report
{
    class SectionResizer : SectionWidget
    {
        #region Data members

        Rectangle mRect;

        #endregion

        /// <summary>
        /// Passes false so the base sets no ClipRect, unlike the other section widgets.
        /// </summary>
        public SectionResizer(Section section, ReportPanel panel)
            : base(section, panel, false)
        {
        }

        protected override void DragAction(DragState state, Point ptAt)
        {
            switch (state)
            {
                case DragState.DragStart:
                    mRect = new Rectangle
                    {
                        Width = mReport.CanvasWidth,
                        Height = mSection.Height,
                        StrokeThickness = 2 / mPanel.Scale
                    };
                    mRect.Stroke = new SolidColorBrush(Color.FromArgb(0xc0, 0x40, 0x40, 0x80));
                    mRect.StrokeDashArray = Converter.Convert<DoubleCollection>("2,1");
                    Canvas.SetTop(mRect, (double)mCanvas.GetValue(Canvas.TopProperty));
                    mPanel.ReportCanvas.Children.Add(mRect);
                    break;

                case DragState.Dragging:
                    // With height 100, a 23-unit downward drag and grid 10, the sum 123 rounds to
                    // 120.
                    mRect.Height = System.Math.Max((mSection.Height + ptAt.Y - StartPoint.Y).Round(mReport.GridSize), 0.0);
                    break;

                case DragState.DragEnd:
                case DragState.DragCancel:
                    if (state == DragState.DragEnd)
                        mSection.Height = mRect.Height;
                    mPanel.ReportCanvas.Children.Remove(mRect);
                    break;
            }
        }
    }
}
