/*
 * A user control that holds no state of its own; clicking it asks the static UI manager to open
 * the additional-info-type maintenance window.
 */
using Lorrania.Client;
using System.Windows;
using Lorrania.Controls;
using Lorrania.TimeClock.UIManager;

namespace Lorrania.TimeClock.Controls.Buttons
{
	public partial class HRAdditionalInfoTypeButton : LorraniaUserControl
	{
		public HRAdditionalInfoTypeButton()
		{
			this.InitializeComponent();
		}

		private void timeCardButton_Click(object sender, RoutedEventArgs e)
		{
			UIManager.UIManager.ShowAdditionalInfoTypeMaintenanceWindow();
		}
	}

}
