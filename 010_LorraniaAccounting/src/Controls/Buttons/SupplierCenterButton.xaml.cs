/*
 * A user control whose drop-down click opens the supplier center maintenance window.
 */
using System.Windows;
using Lorrania.Accounting.UIManager;
using Lorrania.Controls;

namespace Lorrania.Accounting.Controls.Buttons
{
	public partial class SupplierCenterButton : LorraniaUserControl
	{
		public SupplierCenterButton()
		{
			InitializeComponent();
		}

		private void SupplierCenterButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			// The sender and event arguments are ignored, so each click makes the same static
			// call.
			UIManager.UIManager.ShowSupplierCenterMaintenanceWindow();
		}
	}
}
