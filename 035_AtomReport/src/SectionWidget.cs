/*
 * Base for drag tools that act on one section, caching the section, its report, canvas and panel;
 * by default it sets ClipRect to the section's canvas width and height.
 */
using System.Windows;
using System.Windows.Controls;

namespace Atom.Report
{
    abstract class SectionWidget : MouseDragger
    {
        #region Data members

        protected Section mSection;
        protected Report mReport;
        protected ReportPanel mPanel;
        protected Canvas mCanvas;

        #endregion

        public SectionWidget(Section section, ReportPanel panel, bool iClip = true)
        {
            mCanvas = (mSection = section).Canvas;
            mReport = section.Report;
            if (iClip)
                ClipRect = new Rect(0, 0, mReport.CanvasWidth, section.Height);
            mPanel = panel;
        }
    }
}
