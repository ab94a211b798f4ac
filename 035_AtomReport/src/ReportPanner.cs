/*
 * Pans the report panel by the base class's incremental movement on each Dragging step; other drag
 * states do nothing.
 */
namespace Atom.Report
{
    class ReportPanner : MouseDragger
    {
        #region Data members

        ReportPanel mPanel;

        #endregion

        public ReportPanner(ReportPanel panel)
        {
            mPanel = panel;
        }

        protected override void DragAction(DragState state, System.Windows.Point p)
        {
            if (state == DragState.Dragging)
                mPanel.Pan(Incremental);
        }
    }
}
