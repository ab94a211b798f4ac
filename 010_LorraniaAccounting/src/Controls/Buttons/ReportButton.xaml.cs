/*
 * A user control whose drop-down click handler opens the company balance sheet report window
 * through the UI manager.
 */
namespace Lorrania.Accounting.Controls.Buttons {

    public partial class ReportButton : Lorrania.Controls.LorraniaUserControl {

        public ReportButton() {
            // Loads the XAML layout, which also connects the click handler.
            InitializeComponent();
        }

        private void CompanyBalanceSheetReportButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e) {
            UIManager.UIManager.ShowCompanyBalanceSheetReportWindow();
        }
    }
}
