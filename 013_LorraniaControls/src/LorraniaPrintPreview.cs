/*
 * Hosts a Windows Forms PrintControl inside WPF so that a LorraniaReport can be previewed. Setting
 * the Report dependency property builds the report's document and attaches its printing system to
 * the control, zoomed to page width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;

namespace Lorrania.Controls
{
    public class LorraniaPrintPreview : WindowsFormsHost
    {
        #region Dependency Registration

        public static readonly DependencyProperty ReportProperty =
            DependencyProperty.Register("Report", typeof(LorraniaReport), typeof(LorraniaPrintPreview), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnReportChanged));
 
        #endregion  

        private PrintControl _printControl;

        public LorraniaPrintPreview()
        {
            _printControl = new PrintControl();
            // Forces the arrow cursor on every mouse move over the control, overriding any other
            // cursor the control sets.
            _printControl.MouseMove += new MouseEventHandler(PrintControl_MouseMove);
            Child = _printControl;
        }
        private void PrintControl_MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_printControl.Cursor != Cursors.Arrow)
            {
                _printControl.Cursor = Cursors.Arrow;
            }
        }


        public LorraniaReport Report
        {
            get { return (LorraniaReport)GetValue(ReportProperty); }
            set { SetValue(ReportProperty, value); }
        }

        private static void OnReportChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaPrintPreview previewer = d as LorraniaPrintPreview;
            LorraniaReport rpt = e.NewValue as LorraniaReport;

            // Setting Report to null does nothing here, so the previous document stays on screen.
            if (previewer != null && rpt != null)
            {
                ReportPrintTool report = new ReportPrintTool(rpt);
                report.AutoShowParametersPanel = false;
                // CreateDocument(false) builds the pages synchronously before the printing system
                // is handed to the control, so the zoom command acts on a finished document.
                report.Report.CreateDocument(false);
                previewer._printControl.PrintingSystem = rpt.PrintingSystem;
                previewer._printControl.PrintingSystem.ExecCommand(PrintingSystemCommand.ZoomToPageWidth);
            }
        }
    }
}
