/*
 * A user control whose click handler opens the party maintenance window through the static
 * UIManager class.
 */
using Lorrania.Maintenance.UIManager;
using System.Windows;
using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for PartyButton.xaml
	/// </summary>
	public partial class PartyButton : LorraniaUserControl
	{
		#region Construction

		#region PartyButton()

		public PartyButton()
		{
			InitializeComponent();
		}

		#endregion PartyButton()

		#endregion Construction

		private void PartyButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			// UIManager is written twice because the bare name resolves to the enclosing
			// Lorrania.Maintenance.UIManager namespace, not to the class.
			UIManager.UIManager.ShowPartyMaintenanceWindow();
		}

	}
}
