/*
 * A user control whose click handler opens the security maintenance window through the static
 * UIManager class.
 */
using Lorrania.Maintenance.UIManager;
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for SecurityButton.xaml
	/// </summary>
	public partial class SecurityButton : LorraniaUserControl
	{
		#region Construction

		#region SecurityButton()

		public SecurityButton()
		{
			// Loads the companion XAML markup; any named elements in it stay unset until this call
			// runs.
			InitializeComponent();
		}

		#endregion SecurityButton()

		#endregion Construction

		private void SecurityButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			UIManager.UIManager.ShowSecurityMaintenanceWindow();
		}
	}
}
