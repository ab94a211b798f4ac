#pragma warning disable 1591

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// SalesTaxButton.xaml 的型別後置程式碼。
    /// </summary>
    public partial class SalesTaxButton : Lorrania.Controls.LorraniaUserControl
    {
        public SalesTaxButton()
        {
            this.InitializeComponent();
        }

        private void SalesTaxButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Sender and event data go unused; UIManager alone decides how the window is shown.
            UIManager.UIManager.ShowSalesTaxMaintenanceWindow();
        }
    }
}
