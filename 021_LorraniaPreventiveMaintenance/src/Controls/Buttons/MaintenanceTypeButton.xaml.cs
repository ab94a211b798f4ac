/*
 * Button control whose drop-down click opens the window for maintaining machine maintenance
 * schedule types.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.PreventiveMaintenance.UIManager;

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    /// <summary>
    /// MaintenanceTypeButton.xaml 的交互逻辑
    /// </summary>
    public partial class MaintenanceTypeButton : LorraniaUserControl
    {
        #region Initialization Methods

        public MaintenanceTypeButton()
        {
            InitializeComponent();
        }

        #endregion

        #region Control Event Handler

        private void MaintenanceTypeButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // The handler ignores the sender and event data and always opens the same window.
            UIManager.UIManager.ShowMachineMaintenanceScheduleTypeMaintenanceWindow();
        }
        #endregion
    }
}
