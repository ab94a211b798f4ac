/*
 * Lets the user draw a new report item of a given type by dragging a rubber-band rectangle on a
 * section canvas. The outline follows the snapped pointer, and on drag end it is removed and its
 * bounds, minus the half-unit offsets, become the new item's Rect. The item is added to the
 * section and opened in the property grid only if it reports that it can be rendered, while a
 * cancel just removes the outline.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;

namespace Atom.Report
{
    class RItemMaker : SectionWidget
    {
        #region Data members

        Type mMakeType;
        Rectangle mRect;

        #endregion

        public RItemMaker(Section section, ReportPanel panel, Type maketype)
            : base(section, panel)
        {
            mMakeType = maketype;
        }

        #region Mouse support

        protected override void DragAction(DragState state, Point ptAt)
        {
            var report = mSection.Report;
            if (report.SnapToGrid)
            {
                ptAt = new Point(ptAt.X.Round(report.GridSize),
                    ptAt.Y.Round(report.GridSize));
            }

            switch (state)
            {
                case DragState.DragStart:
                    StartPoint = ptAt;
                    mCanvas.Children.Add(
                        mRect = new Rectangle
                        {
                            Stroke = new SolidColorBrush(Color.FromArgb(0xc0, 0x80, 0x80, 0xc0)),
                            StrokeThickness = 1 / mPanel.Scale
                        }
                        );
                    break;

                case DragState.Dragging:
                    Canvas.SetLeft(mRect, System.Math.Min(ptAt.X, StartPoint.X) - 0.5);
                    Canvas.SetTop(mRect, System.Math.Min(ptAt.Y, StartPoint.Y) - 0.5);
                    // The outline is shifted by 0.5 and widened by 1; start (10,10) and pointer
                    // (40,30) give left 9.5 and width 31, and DragEnd undoes this to Rect
                    // (10,10,30,20).
                    double nWidth = System.Math.Abs(ptAt.X - StartPoint.X),
                        nHeight = System.Math.Abs(ptAt.Y - StartPoint.Y);
                    // A zero extent still gets width StrokeThickness + 1, so the finished item is
                    // StrokeThickness wide.
                    mRect.Width = nWidth == 0 ? mRect.StrokeThickness + 1 : nWidth + 1;
                    mRect.Height = nHeight == 0 ? mRect.StrokeThickness + 1 : nHeight + 1;
                    break;

                case DragState.DragEnd:
                case DragState.DragCancel:
                    mCanvas.Children.Remove(mRect);
                    if (state == DragState.DragEnd)
                    {
                        // The type must derive from RItem and have a parameterless constructor, or
                        // this line throws.
                        var item = (RItem)Activator.CreateInstance(mMakeType);
                        item.Section = mSection;
                        item.Rect = new Rect((double)mRect.GetValue(Canvas.LeftProperty) + 0.5,
                            (double)mRect.GetValue(Canvas.TopProperty) + 0.5,
                            mRect.Width - 1, mRect.Height - 1);
                        if (item.CanBeRendered)
                        {
                            var list = new List<RItem>();
                            list.Add(item);
                            mSection.ChangeItemsCollection(list, true);
                            // The flag is true only when both deltas are nonzero with the same
                            // sign, that is a drag down-right or up-left.
                            PropertyGrid.It.Inspect(item, (ptAt.X - StartPoint.X) * (ptAt.Y - StartPoint.Y) > 0);
                        }
                    }
                    break;
            }
        }


        #endregion
    }
}
