/*
 * A user control whose drop-down click opens the user maintenance window through the maintenance
 * UI manager.
 */
#region Namespaces
using System.Windows;
using System.Windows.Controls;

using DevComponents.WpfRibbon;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Maintenance.UIManager;
#endregion

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for UserButton.xaml
    /// </summary>
    public partial class UserButton : LorraniaUserControl
    {
        #region Constructors

        /// <summary>
        /// Interaction logic for UserButton
        /// </summary>
        public UserButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        
        #region Control Event Handler Functions
        /// <summary>
        /// Only forwards the click. It reads nothing from the sender or the event arguments, so the
        /// same window opens wherever the control is placed.
        /// </summary>
        private void UserButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowUserMaintenanceWindow();
        }
        #endregion

        #endregion
    }
}
