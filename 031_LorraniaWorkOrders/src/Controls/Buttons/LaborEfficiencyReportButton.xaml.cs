/*
 * Button control whose click handler hands off to the static UIManager to open the labor
 * efficiency report; the control holds no state of its own.
 */
using DevComponents.WpfRibbon;

using Lorrania.WorkOrders;
using Lorrania.WorkOrders.UIManager;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for EmployeeEfficiencyReportButton.xaml
    /// </summary>
    public partial class LaborEfficiencyReportButton : Lorrania.Controls.LorraniaUserControl
    {
        public LaborEfficiencyReportButton()
        {
            InitializeComponent();
        }

        private void LaborEfficiencyReportButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Sender and event arguments are ignored, so all report work is left to UIManager.
            UIManager.UIManager.ShowLaborEfficiencyReport();
        }

    }
}
