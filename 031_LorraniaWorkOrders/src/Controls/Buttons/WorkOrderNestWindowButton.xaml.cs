/*
 * Code-behind for a button that builds its XAML content and, when its drop-down is clicked, asks
 * the shared work order UIManager to open the nest window.
 */
using System.Windows;

namespace Lorrania.WorkOrders.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for WorkOrderNestWindowButton.xaml
    /// </summary>
    public partial class WorkOrderNestWindowButton 
    {
        public WorkOrderNestWindowButton()
        {
            InitializeComponent();
        }

        private void WorkOrderNestWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            WorkOrders.UIManager.UIManager.ShowWorkOrderNestWindow();
        }
    }
}
