#region Using Directives

using System.Windows;
using Lorrania.PreventiveMaintenance.UIManager;

#endregion

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for SiteButton.xaml
	/// </summary>
	public partial class SiteButton
	{
		#region Constructor
		/// <summary>
		/// Constructor Method for the SiteButton.
		/// </summary>
		public SiteButton()
		{
			// Needed to initialize all XAML Components
			this.InitializeComponent();
		}
		#endregion

		#region SiteButtonDropDown Events
		/// <summary>
		/// SiteButtonDropDown Click Event Handler.
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">RoutedEventArgs</param>
		private void SiteButtonDropDown_Click(object sender, RoutedEventArgs e)
		{
			// Handle Show Site Maintenance.
			UIManager.UIManager.ShowSiteMaintenanceWindow();
		}
		#endregion
	}
}
