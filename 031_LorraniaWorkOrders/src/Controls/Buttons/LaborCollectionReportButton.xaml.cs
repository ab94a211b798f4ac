/*
 * Wraps a ribbon drop-down button whose click opens the labor collection report.
 */
using System.Windows;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for LaborCollectionReportButton.xaml
    /// </summary>
    public partial class LaborCollectionReportButton
    {
        public LaborCollectionReportButton()
        {
            this.InitializeComponent();
        }

        private void LaborCollectionReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The click arguments are not used, and the UIManager call does all the work.
            UIManager.UIManager.ShowLaborCollectionReport();
        }
    }
}
