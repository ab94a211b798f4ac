/*
 * A user control whose button click opens the help file through the static UIManager, keeping no
 * state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.PreventiveMaintenance.UIManager;
using Lorrania.Controls;

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for HelpButton.xaml
	/// </summary>
	public partial class HelpButton : LorraniaUserControl
	{
		public HelpButton()
		{
			// Loads the control's XAML layout.
			this.InitializeComponent();
		}

		private void HelpButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			UIManager.UIManager.ShowHelpFile();
		}
	}
}
