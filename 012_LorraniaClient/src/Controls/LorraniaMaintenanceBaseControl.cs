/*
 * Shared base for maintenance screens: it stores the user context and runs a print flow.
 * PrintReport asks the user for a report layout and output options, gets data from the
 * LoadReportData hooks, and builds the report through CreateReport. It then sets the data source,
 * parameters and subreports, hands the report to Report.ProcessReport and calls EndPrintReport.
 * Derived screens change what is printed by overriding these virtual hooks. The default hooks
 * return no data, so the base flow stops before building a report.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorrania.Persistence;
using DevExpress.Xpf;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Security;
using Lorrania.Services.Cache;
using Lorrania.Client.Report;
using Lorrania.Resources;

namespace Lorrania.Client.Controls
{
    public class LorraniaMaintenanceBaseControl : LorraniaWindowUserControl
    {
        /// <summary>
        /// Report group code handed to the print options dialog.
        /// </summary>
        private string _reportGroupCode = string.Empty;


        #region Constructor

        public LorraniaMaintenanceBaseControl(LorraniaUserContext userContext) 
        {
            this.UserContext = userContext;
        }

        #endregion

        #region Properties

        #region ReportGroupCode

        public string ReportGroupCode
        {
            get { return _reportGroupCode; }
            set
            {
                if (!_reportGroupCode.Equals(value))
                {
                    this._reportGroupCode = value;                    
                }
            }
        }

        #endregion

        #endregion


        #region Print Report

        protected void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            PrintReport();
        }

        /// <summary>
        /// The dialog fills the division, output, action and default-printer choice through ref
        /// parameters. A null division means none was chosen, and nothing is printed. The
        /// division-specific LoadReportData is tried first, and the parameterless one only when it
        /// returns null; if both return null the method ends without printing.
        /// </summary>
        protected virtual void PrintReport()
        {
            ReportDivision reportDivision = null;
            Report.Report.ReportOutput reportOutput = Report.Report.ReportOutput.Standard;
            Report.Report.ReportAction reportAction = Report.Report.ReportAction.Preview;
            bool useDefaultPrinter = false;
            UIManager.UIManager.ShowPrintReportOptionDialog(this.ReportGroupCode, ref reportDivision, ref reportOutput, ref reportAction, ref useDefaultPrinter, CreateReport);
            if (reportDivision != null)
            {
                object reportData = this.LoadReportData(reportDivision);
                if (reportData == null)
                    reportData = this.LoadReportData();

                if (reportData == null)
                    return;

                // The layout is loaded from the division's binary ReportContent before the data
                // source is set, and the parameters and subreports are applied after the data
                // source.
                LorraniaReport newReport = CreateReport(reportDivision);

                Report.Report.LoadReportFromBinary(newReport, reportDivision.ReportContent);

                newReport.DataSource = reportData;

                #region Parameters

                this.SetReportParameters(newReport);

                #endregion

                #region SubReports

                this.LoadSubReport(reportDivision, newReport, reportData);

                #endregion

                #region Process Report

                string printerName = string.Empty;
                int noOfCopies = 0;

                // ProcessReport returns the printer used and the number of copies through out
                // parameters; only the printer name is passed on to EndPrintReport.
                Report.Report.ProcessReport(newReport, reportDivision.Description, reportOutput,
                    reportAction, useDefaultPrinter,
                    out printerName, out noOfCopies);

                #endregion

                this.EndPrintReport(reportDivision, reportOutput, reportAction, useDefaultPrinter, printerName);
            }
        }

        /// <summary>
        /// Builds a plain LorraniaReport by default. The same method is also passed to the options
        /// dialog as the report factory.
        /// </summary>
        protected virtual LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = new LorraniaReport();
            return report;
        }
        
        protected virtual object LoadReportData()
        {
            object reportData = null;
            return reportData;
        }

        protected virtual object LoadReportData(ReportDivision reportDivision)
        {
            return null;
        }

        protected virtual void LoadSubReport(ReportDivision reportDivision, LorraniaReport report, object reportData)
        {            
        }

        protected virtual void SetReportParameters(LorraniaReport report)
        {            
        }

        protected virtual void EndPrintReport(ReportDivision reportDivision, Report.Report.ReportOutput reportOutput, 
            Report.Report.ReportAction reportAction,
            bool useDefaultPrinter, string printerName)
        {
            //Empty    
        }

        #endregion      
    }
}
