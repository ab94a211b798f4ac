/*
 * Button code-behind that builds its XAML content and, when clicked, calls
 * UIManager.ShowPickListGroupMaintenance.
 */
using System.Windows;

namespace Lorrania.Invoices.Controls.Buttons
{
	public partial class PickListGroupMaintenanceButton
	{
		public PickListGroupMaintenanceButton()
		{
			// Loads the XAML-declared content, so its elements exist only after this call.
			this.InitializeComponent();
		}

        private void InvoiceWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowPickListGroupMaintenance();
        }
	}
}
