using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Report;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Maintenance.Control.Code;
using Lorrania.Maintenance.Report.Design;
using Lorrania.Resources;
using Lorrania.Controls.Class.Grid;

namespace Lorrania.WorkOrders.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for BarcodeListReportButton.xaml
	/// </summary>
	public partial class BarcodeListReportButton
    {
        private BarcodeListReport _report = new BarcodeListReport();

		public BarcodeListReportButton()
		{
			InitializeComponent();
		}

		private void BarcodeListReportButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			PrintReport();
		}   

        private void PrintReport()
        {
            ReportDivision reportDivision = null;
            Report.ReportOutput reportOutput = new Report.ReportOutput();
            Report.ReportAction action = new Report.ReportAction();
            bool removeMasterPassword = false;
            UIManager.ShowPrintReportOptionDialog(
                "066",
                ref reportDivision,
                ref reportOutput,
                ref action,
                ref removeMasterPassword,
                null
            );

            if (reportDivision != null)
            {
                Report.LoadReportFromBinary(_report, reportDivision.ReportContent);
                string fileLocation = string.Empty;
                int returnValue = 0;
                Report.ProcessReport(
                        _report,
                        reportDivision.Description,
                        reportOutput,
                        action,
                        removeMasterPassword,
                        out fileLocation,
                        out returnValue
                    );
            }
        }
	}
}
