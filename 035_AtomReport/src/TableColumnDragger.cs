/*
 * Moves the boundary between two adjacent table columns by dragging a dashed line on the table's
 * canvas. The constructor converts column widths into cumulative canvas positions and keeps the
 * boundary one grid step away from its neighbours. Dragging clamps the line to those limits, and
 * drag end rewrites every column width from the positions and stores the set through
 * EProp.ColumnSet.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Windows.Controls;
using Atom.TreeUtils;

namespace Atom.Report
{
    class TableColumnDragger : MouseDragger
    {
        #region Data members

        double mfLow, mfHigh;
        Line mLine;
        TableRItem mTable;
        Canvas mCanvas;
        int mnCol;
        List<double> mPos = new List<double>();

        #endregion

        public TableColumnDragger(TableRItem item, Canvas canvas, int nCol)
        {
            var rpt = item.Report;
            mTable = item;
            mCanvas = canvas;
            mnCol = nCol;

            // Record coordinates
            var cols = mTable.ColumnSet;
            // Widths 50, 30 and 20 on a 200-wide canvas give factor 2 and positions 0, 100, 160,
            // 200.
            double totalwidth = cols.Sum(a => a.Width), factor = canvas.Width / totalwidth;
            mPos.Add(0);
            foreach (var col in cols)
                mPos.Add(mPos.Last() + col.Width * factor);
            // Calculate lower/upper bounds
            mfLow = mPos[nCol - 1] + rpt.GridSize;
            mfHigh = mPos[nCol + 1] - rpt.GridSize;
            if (mfHigh < mfLow) // no room to move; pin to the current position
            {
                mfHigh = mfLow = mPos[nCol];
            }
        }

        #region Mouse support

        protected override void DragAction(DragState state, Point ptAt)
        {
            switch (state)
            {
                case DragState.DragStart:
                    var panel = mCanvas.FindLogicalParent<ReportPanel>();
                    mCanvas.Children.Add(
                        mLine = new Line
                        {
                            X1 = mPos[mnCol],
                            Y1 = 0,
                            X2 = mPos[mnCol],
                            Y2 = mCanvas.Height,
                            StrokeThickness = 2 / panel.Scale
                        }
                        );
                    mLine.Stroke = new SolidColorBrush(Color.FromArgb(0xc0, 0x40, 0x40, 0x80));
                    mLine.StrokeDashArray = Converter.Convert<DoubleCollection>("2,1");
                    break;

                case DragState.Dragging:
                    double val = ptAt.X;
                    Util.Clamp(ref val, mfLow, mfHigh);
                    mPos[mnCol] = val;
                    mLine.X1 = mLine.X2 = val;
                    break;

                case DragState.DragEnd:
                case DragState.DragCancel:
                    mCanvas.Children.Remove(mLine);
                    if (state == DragState.DragEnd)
                    {
                        var cols = mTable.ColumnSet;
                        // Widths come back as gaps between positions, so moving boundary 1 from
                        // 100 to 120 gives widths 120, 40, 40.
                        for (int i = 0; i < cols.Count; i++)
                            cols[i].Width = mPos[i + 1] - mPos[i];
                        mTable.Set(EProp.ColumnSet, cols);
                    }
                    break;
            }
        }

        #endregion
    }
}
