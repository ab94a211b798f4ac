#region Using Directives

using System.Windows;
using Lorrania.PreventiveMaintenance.UIManager;

#endregion

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for TeamViewerButton.xaml
	/// </summary>
	public partial class TeamViewerButton
	{
		#region Constructor
		/// <summary>
		/// Constructor Method for the TeamViewerButton.
		/// </summary>
		public TeamViewerButton()
		{
			// Needed to initialize all XAML Components
			this.InitializeComponent();
		}
		#endregion

		#region TeamViewerButtonDropDown Events
		/// <summary>
		/// TeamViewerButtonDropDown Click Event Handler.
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">RoutedEventArgs</param>
		private void TeamViewerButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			// Handle Show Executable.
			UIManager.UIManager.ShowTeamViewer();
		}
		#endregion
	}
}
