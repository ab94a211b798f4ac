/*
 * Prints a barcode list report when the button's click handler runs: the print-option dialog call
 * fills a report division, output, action and password flag through ref parameters, and only if a
 * division comes back is its stored binary loaded into the report and handed to the report
 * processor with those choices.
 */
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Report;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.WorkOrders.Report.Design;
using Lorrania.Resources;

namespace Lorrania.WorkOrders.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for BarcodeListReportButton.xaml
	/// </summary>
	public partial class BarcodeListReportButton
    {
        /// <summary>
        /// Created once per button and reused, so every print reloads content into the same report
        /// object.
        /// </summary>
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
            Lorrania.Client.Report.Report.ReportOutput reportOutput = new Lorrania.Client.Report.Report.ReportOutput();
            Lorrania.Client.Report.Report.ReportAction action = new Lorrania.Client.Report.Report.ReportAction();
            bool removeMasterPassword = false;
            UIManager.UIManager.ShowPrintReportOptionDialog(
                "066",
                ref reportDivision,
                ref reportOutput,
                ref action,
                ref removeMasterPassword,
                null
            );

            // A null division means the dialog returned none, so nothing is loaded or processed.
            if (reportDivision != null)
            {
                Lorrania.Client.Report.Report.LoadReportFromBinary(_report, reportDivision.ReportContent);
                string fileLocation = string.Empty;
                int returnValue = 0;
                // Uses the division's description as the report name.
                Lorrania.Client.Report.Report.ProcessReport(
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
