using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Kiosk.UIManager;
using Lorrania.Resources;
using System.ComponentModel;

namespace Lorrania.Kiosk.WorkOrderPages
{
    /// <summary>
    /// Interaction logic for WorkOrderCollectionWidget.xaml
    /// </summary>
    public partial class WorkOrderCollectionWidget : UserControl
    {
        private IWorkOrderCollectionManager _woCollectionManager =
            ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();

        public WorkOrderCollectionWidget()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(Object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                LoadDataGridsData();
                UIManager.UIManager.RefreshLaborControlEvent += new UIManager.UIManager.RefreshLaborControlDelegate(UIManager_RefreshLaborControlEvent);
            }
        }

        private void UserControl_Unloaded(Object sender, RoutedEventArgs e)
        {
            UIManager.UIManager.RefreshLaborControlEvent -= UIManager_RefreshLaborControlEvent;
        }

        private void UIManager_RefreshLaborControlEvent()
        {
            LoadDataGridsData();
        }

        /// <summary>
        /// Loads the data for all the DataGrids and sets ItemSource of those DataGrids
        /// </summary>
        private void LoadDataGridsData()
        {
            List<WorkOrderCollection> woCollectionClockedInList = _woCollectionManager.FindClockInByUserId(UIManager.UIManager.CurrentUserContext.CurrentUser.Id);
            this.RunningDataGrid.ItemsSource = woCollectionClockedInList;
        }

        /// <summary>
        /// Clock out of an active Work order. Launches the clock out window.
        /// </summary>
        /// <param name="woCollection">WorkOrderCollection to clock out of.</param>
        private void ClockOutWO(WorkOrderCollection woCollection)
        {
            if (woCollection != null)
            {
                if (UIManager.UIManager.ShowWorkOrderClockOutWindow(woCollection))
                {
                    // Refresh Datagrid
                    LoadDataGridsData();
                }
            }
        }

        /// <summary>
        /// Event handler for Clock Out button, on click it reads the collection from the button's tag
        /// and clocks out of that collection.
        /// </summary>
        /// <param name="sender">Clock out button</param>
        /// <param name="e">--</param>
        private void ClockOutButton_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            WorkOrderCollection woCollection = (WorkOrderCollection)button.Tag;

            ClockOutWO(woCollection);
            
        }
    }
}
