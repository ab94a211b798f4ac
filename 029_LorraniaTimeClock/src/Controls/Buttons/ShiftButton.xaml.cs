/*
 * User control whose click handler opens the shift maintenance window through UIManager; its
 * Loaded handler does nothing.
 */
using Lorrania.Client;
using Lorrania.Controls;
using System.Windows;
using System.Windows.Controls;
using Lorrania.TimeClock.UIManager;
using DevComponents.WpfRibbon;

namespace Lorrania.TimeClock.Controls.Buttons
{
	public partial class ShiftButton : LorraniaUserControl
	{
		public ShiftButton()
		{
			InitializeComponent();
		}

		private void ShiftButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			// Written as UIManager.UIManager because a bare UIManager here resolves to the
			// Lorrania.TimeClock.UIManager namespace.
			UIManager.UIManager.ShowShiftMaintenanceWindow();
		}

		private void LorraniaUserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Nothing to do
		}
	}
}
