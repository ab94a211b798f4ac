/*
 * Moves the selected report items as the mouse drags, with pointer positions snapped to the report
 * grid when snapping is on. Each Dragging step offsets every selected item's Rect by the change
 * since the previous point. If Control is held at the first real movement, the selection is cloned
 * into the active section and the clones are moved instead. Otherwise the selection is handed to
 * the panel's undo stack before the first move and committed at drag end, when each selected item
 * redraws.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Atom.Report
{
    class RItemDragger : MouseDragger
    {
        #region Data members

        ReportPanel Panel;
        Point LastPoint;
        bool StartedMove;
        bool CTRLKeyPressed;

        #endregion

        public RItemDragger(ReportPanel panel)
        {
            Panel = panel;
        }

        protected override void DragAction(DragState state, Point ptAt)
        {
            var rpt = Panel.Report;
            if (rpt.SnapToGrid)
                ptAt = new Point(ptAt.X.Round(rpt.GridSize),
                    ptAt.Y.Round(rpt.GridSize));

            switch (state)
            {
                case DragState.DragStart:
                    LastPoint = ptAt;
                    break;


                case DragState.Dragging:
                    var diff = ptAt - LastPoint;
                    // Ignores movement shorter than about 0.03 units (0.001 squared), so a plain
                    // click neither clones nor starts an undo watch.
                    if (diff.LengthSquared > 0.001)
                    {
                        var selset = rpt.AllItems.Where(a => a.IsSelected > 0).ToArray();

                        // On CTRL, clone selected ones
                        if (!StartedMove && (Keyboard.Modifiers & ModifierKeys.Control) > 0)
                        {
                            // Originals are deselected and copies selected, so the clones become
                            // the selection that the loop below moves.
                            selset.ForEach(x => x.IsSelected = 0);
                            var newsel = selset.Select(x => x.Clone).ToList();
                            newsel.ForEach(x => x.IsSelected = 1);
                            rpt.ActiveSection.ChangeItemsCollection(newsel, true);

                            // Redo selset; otherwise, 'selset' contains the original items !
                            selset = rpt.AllItems.Where(a => a.IsSelected > 0).ToArray();
                            CTRLKeyPressed = true;
                        }

                        if (!StartedMove && !CTRLKeyPressed)
                            Panel.mUndoStack.Watch(selset);

                        foreach (var item in selset)
                        {
                            var rect = item.Rect;
                            rect.Offset(diff.X, diff.Y);
                            item.Rect = rect;
                        }
                        StartedMove = true;
                    }
                    LastPoint = ptAt;
                    break;

                case DragState.DragEnd:
                    if (!CTRLKeyPressed)
                    {
                        var selset2 = rpt.AllItems.Where(a => a.IsSelected > 0).ToArray();
                        Panel.mUndoStack.Commit(string.Empty, x => selset2.ForEach(y => y.RedoVisual()));
                    }
                    break;
            }
        }
    }
}
