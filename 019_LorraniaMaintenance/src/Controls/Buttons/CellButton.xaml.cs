/*
 * A user control whose drop-down click opens the cell maintenance window through the maintenance
 * UI manager.
 */
#region Namespaces
using System.Windows;
using System.Windows.Controls;

using DevComponents.WpfRibbon;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using Lorrania.Services;
#endregion

namespace Lorrania.Maintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for CellButton.xaml
    /// </summary>
    public partial class CellButton : LorraniaUserControl
    {
        #region Constructors

        /// <summary>
        /// Interaction logic for CellButton
        /// </summary>
        public CellButton()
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
        private void CellButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.ShowCellMaintenanceWindow();
        }
        #endregion

        #endregion
    }
}
