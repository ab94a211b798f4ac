/*
 * A kiosk menu of work order actions plus a list of recently viewed work orders. On load, the
 * shared RecentViewedWorkOrderSettings instance reads its stored settings and its RecentWorkOrders
 * feed the list. On unload, the same instance saves them. Picking a list entry opens that work
 * order's main window and then clears the selection. Each button opens its own window or page
 * through UIManager.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Markup;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Kiosk.Settings;
using Lorrania.Kiosk.UIManager;
using Lorrania.Client;

namespace Lorrania.Kiosk.WorkOrderPages
{
    #region Documentation

    /// <summary>
    /// Work order menu widget.
    /// </summary>

    #endregion

    public partial class WorkOrderMenuWidget
    {
        public WorkOrderMenuWidget()
        {
            InitializeComponent();
        }

        #region Event Handlers

        /// <summary>
        /// This class' Loaded event handler.
        /// </summary>

        private void UserControl_Loaded( object sender, RoutedEventArgs e )
        {
            // Returns early when hosted in a visual designer, so stored settings are not read and
            // the list is not bound there.
            if (DesignerProperties.GetIsInDesignMode(new UIElement()))
                 return;

            // Loading must come before the binding below so the list shows the stored entries when
            // it first renders.
            RecentViewedWorkOrderSettings.MainRecentViewedWorkOrderSettings.LoadSettings();

            recentWorkOrderListView.ItemsSource = RecentViewedWorkOrderSettings.MainRecentViewedWorkOrderSettings.RecentWorkOrders;    
        }

        /// <summary>
        /// This class' Unloaded event handler.
        /// </summary>

        private void UserControl_Unloaded( object sender, RoutedEventArgs e )
        {
            // Persists the shared recent work order settings when the control leaves the tree,
            // pairing with the load in the Loaded handler.
            RecentViewedWorkOrderSettings.MainRecentViewedWorkOrderSettings.SaveSettings();
        }

        /// <summary>
        /// Shows the work order main window.
        /// </summary>

        private void MainWorkOrderButton_Click( object sender, RoutedEventArgs e )
        {
            UIManager.UIManager.ShowWorkOrderMainWindow();
        }

        private void QuickIssueBOMButton_Click( object sender, RoutedEventArgs e )
        {
            UIManager.UIManager.ShowQuickIssueBomWindow();
        }

        private void QuickJobClockIn_Click( object sender, RoutedEventArgs e )
        {
            UIManager.UIManager.ShowQuickWorkOrderClockInWindow();
        }

        private void LaborListingButton_Click( object sender, RoutedEventArgs e )
        {
            UIManager.UIManager.NavigateWorkOrderCollectionMain();
        }

        /// <summary>
        /// Handles the SelectionChanged event of the recentWorkOrderListView control.
        /// </summary>
        private void RecentWorkOrderListView_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            // The type check skips a null selection, including the one the reset below produces
            // when it raises SelectionChanged again.
            if (recentWorkOrderListView.SelectedItem is WorkOrder)
            {
                UIManager.UIManager.ShowWorkOrderMainWindow( ((WorkOrder)recentWorkOrderListView.SelectedItem).Id );
            }

            // Clearing the selection lets the same work order be picked again, since reselecting
            // an already selected item raises no SelectionChanged.
            recentWorkOrderListView.SelectedItem = null;
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the ClockInWorkOrderNestButton control.
        /// </summary>
        private void ClockInWorkOrderNestButton_Click( object sender, RoutedEventArgs e )
        {
            UIManager.UIManager.ShowClockInWorkOrderNestWindow();
        }

        /// <summary>
        /// Handles the Click event of the ClockOutWorkOrderNestButton control.
        /// </summary>
        private void ClockOutWorkOrderNestButton_Click( object sender, RoutedEventArgs e )
        {
            UIManager.UIManager.ShowClockOutWorkOrderNestWindow();
        }
     }
}
