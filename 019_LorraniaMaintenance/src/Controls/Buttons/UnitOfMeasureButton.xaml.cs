/*
 * Button control whose click asks the static UIManager to show the unit of measure maintenance
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Lorrania.Controls;


namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for UnitOfMeasureButton.xaml
    /// </summary>
    public partial class UnitOfMeasureButton : LorraniaUserControl
    {

        public UnitOfMeasureButton()
        {
            // Builds the control's content from its XAML markup before it is shown.
            InitializeComponent();
        }

        private void UnitOfMeasureButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Holds no state of its own; each click forwards to UIManager regardless of sender.
            Lorrania.Maintenance.UIManager.UIManager.ShowUnitOfMeasureMaintenanceWindow();
        }
    }
}
