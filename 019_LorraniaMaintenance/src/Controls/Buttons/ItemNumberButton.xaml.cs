/*
 * A user control whose drop-down click opens the item number maintenance window.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;

namespace Lorrania.Maintenance.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for ItemNumberButton.xaml
	/// </summary>
	public partial class ItemNumberButton : LorraniaUserControl
	{
		public ItemNumberButton()
		{
			this.InitializeComponent();
		}
        /// <summary>
        /// Forwards the click and reads nothing from the sender or the arguments.
        /// </summary>
        private void ItemNumberButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowItemNumberMaintenanceWindow();
        }
	}
}
