/*
 * Hosts an employee maintenance screen inside a closeable tab, keeping the employee it was built
 * with. Closing removes the tab from its tab control. The close button runs CanClose first, and on
 * Loaded the control hooks the tab's ClosedTab event so that closing the tab also runs CanClose.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls;

namespace Lorrania.Client.Controls
{
    public class LorraniaHRMaintenanceUserControl : LorraniaMaintenanceWindowUserControl
    {
        public User Employee { get { return _employee; } }
        private User _employee;
        public string TabHeaderText = "";
        public LorraniaHRMaintenanceUserControl()
        {

        }

        public LorraniaHRMaintenanceUserControl(User employee)
        {
            _employee = employee;
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        protected override void CloseWindow()
        {
            if (Parent != null)
            {
                // The control assumes its parent is a LorraniaCloseableTabItem held by a
                // LorraniaTabControl, and any other parent makes these casts throw.
                LorraniaCloseableTabItem tabItem = (LorraniaCloseableTabItem)Parent;
                LorraniaTabControl tabControl = (LorraniaTabControl)tabItem.Parent;
                tabControl.Items.Remove(tabItem);
            }
        }
        protected void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (CanClose())
                CloseWindow();
        }
        protected void MaintenanceUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Parent != null)
            {
                LorraniaCloseableTabItem tabItem = (LorraniaCloseableTabItem)Parent;
                // Removing the handler before adding it keeps one subscription when Loaded fires
                // more than once, so CanClose runs once per tab close.
                tabItem.ClosedTab -= TabItem_ClosedTab;
                tabItem.ClosedTab += TabItem_ClosedTab;
            }
        }

        void TabItem_ClosedTab(object sender, RoutedEventArgs e)
        {
            CanClose();
        }
    }
}
