/*
 * Lets a kiosk user finish a labor entry on an existing work order collection, editing that object
 * in place through data bindings. On construction the window records the collection's IsActive
 * value and forces it to false, then loads the work order assembly and makes the collection the
 * DataContext for every binding. Either clock-out button runs the same path: validate the required
 * fields, stamp the time off, mark the collection inactive and complete or not, save it, ask open
 * labor views to refresh, and close with a true dialog result. Cancel restores the recorded
 * IsActive value and closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Client.UIManager;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Kiosk.UIManager;

namespace Lorrania.Kiosk.WorkOrderPages
{
    /// <summary>
    /// Interaction logic for WOClockOutWindow.xaml
    /// </summary>
    public partial class WOClockOutWindow : Window
    {
        private IMachineManager _machineManager =
            ManagerFactory.GetInstance().GetManager<IMachineManager>();
        private IRouterManager _routerManager =
            ManagerFactory.GetInstance().GetManager<IRouterManager>();
        private IWorkOrderCollectionManager _woCollectionManager =
            ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
        private IWorkOrderAssemblyManager _woAssemblyManager =
            ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
        private WorkOrderAssembly WorkOrderAssembly { get; set; }
        private WorkOrderCollection WorkOrderCollection { get; set; }
        private bool? _wasActive;

        public WOClockOutWindow(WorkOrderCollection woCollection)
        {
            WorkOrderCollection = woCollection;
            // InitializeComponent has to run before Initialize, because Initialize reaches the
            // list views and text boxes that it creates.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            LoadHourTypes();
            SetBindings();
            LoadMachines();
            // The original flag is kept so Cancel can put it back, since IsActive is set to false
            // here before the user decides anything.
            _wasActive = this.WorkOrderCollection.IsActive;
            this.WorkOrderCollection.IsActive = false;
            try
            {
                // A null WorkOrderAssemblyNumber makes Value throw, so the catch below handles a
                // missing number as well as a failed lookup.
                WorkOrderAssembly = this._woAssemblyManager.FindLaborByIdFast(WorkOrderCollection.WorkOrderAssemblyNumber.Value);
                WorkOrderCollection.WorkOrderAssembly = WorkOrderAssembly;
            }
            catch
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockOutWindow", "ErrorNoWOAssemblyNumber"));
                // The window is not shown yet at this point, so closing is deferred to its Loaded
                // event and it closes as soon as it appears.
                this.Loaded += (sender, e) => this.Close();
            }
            // The bindings from SetBindings take no values until this assignment, which happens
            // even when the assembly lookup failed.
            this.DataContext = WorkOrderCollection;
        }

        private void LoadHourTypes()
        {
            // Hour types come from cached data and are listed in order of their description.
            this.HourTypeListView.ItemsSource = CachedData.WorkOrderTypeOfHourList.OrderBy(type => type.Description);
        }

        private void LoadMachines()
        {
            // Without a work center key no machine list is loaded, so the machine list stays empty
            // and no machine can be picked.
            if (WorkOrderCollection.WorkCenterFK != null)
            {
                List<Machine> machineList = _machineManager.FindByWorkCenterId(WorkOrderCollection.WorkCenterFK.Value);
                this.MachineListView.ItemsSource = machineList;
            }
        }

        private void SetBindings()
        {
            // Each binding gives only a path, so it resolves against the window's DataContext,
            // which is the work order collection.
            this.overtimeCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsOvertime");
            this.multiplePercentTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "MultiplePercent");
            this.reworkCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Rework");
            this.unattendedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Unattended");
            this.unattendedPercentTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");
            this.helperCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Helper");
            this.MachineListView.SetBinding(ListView.SelectedItemProperty, "Machine");
            this.HourTypeListView.SetBinding(ListView.SelectedItemProperty, "WorkOrderTypeOfHour");
            this.scrappedTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "Scrapped");
            this.quantityTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "Quantity");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            // These nested paths show the assembly that Initialize loads and attaches to the
            // collection.
            this.RouterCommentTextBox.SetBinding(TextBox.TextProperty, "WorkOrderAssembly.Comment");
            this.InstructionTextBox.SetBinding(TextBox.TextProperty, "WorkOrderAssembly.Instructions");
            this.ToolingTextBox.SetBinding(TextBox.TextProperty, "WorkOrderAssembly.ToolingComment");
            this.WorkCenterTextBox.SetBinding(TextBox.TextProperty, "WorkCenter.Description");
        }

        /// <summary>
        /// The checks run in a fixed order, and only the first missing field gets a message. For
        /// example, with both Router and User null, only the missing router is reported.
        /// </summary>
        private bool ValidateWorkOrderCollection()
        {
            if (WorkOrderCollection.Router == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingRouter"));
                return false;
            }
            else if (WorkOrderCollection.WorkCenter == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingWorkCenter"));
                return false;
            }
            else if (WorkOrderCollection.User == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingEmployee"));
                return false;
            }
            else if (WorkOrderCollection.WorkOrderTypeOfHour == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingTypeOfHour"));
                return false;
            }
            else if (WorkOrderCollection.WorkOrderAssemblyNumber == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingWorkOrderAssemblyNumber"));
                return false;
            }
            else if (WorkOrderCollection.WorkOrderNumber == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingWorkOrderNumber"));
                return false;
            }
            else if (WorkOrderCollection.DateStamp == null)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingDateStamp"));
                return false;
            }
            else if (WorkOrderCollection.TimeOn == null || WorkOrderCollection.TimeOn.Trim().Length == 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingTimeOn"));
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// isComplete is false for the plain clock-out button and true for the complete button, and
        /// it goes into the Completed flag.
        /// </summary>
        private void ClockOut(bool isComplete)
        {
            if (!ValidateWorkOrderCollection())
            {
                return;
            }
            try
            {
                // The time off is set only after validation passes, so a rejected attempt leaves
                // the collection's times unchanged.
                WorkOrderCollection.SetTimeOff(DateTime.Now);
                this.WorkOrderCollection.IsActive = false;
                this.WorkOrderCollection.Completed = isComplete;
                // If saving throws, the catch shows a failure message and the window stays open,
                // but the time off, IsActive and Completed values set above stay on the object.
                _woCollectionManager.Save(WorkOrderCollection);
                // This raises the refresh event that labor views subscribe to, so their lists of
                // clocked-in collections reload.
                UIManager.UIManager.RefreshLaborControl();
                // A true dialog result tells the caller that the save succeeded.
                this.DialogResult = true;
                this.Close();
            }
            catch
            {
                UIManager.UIManager.ShowFailSaveMessageBox();
            }
        }

        private void ClockOutButton_Click(object sender, RoutedEventArgs e)
        {
            ClockOut(false);
        }

        private void HourTypeListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (HourTypeListView.SelectedItem == null)
            {
                // When the selection is cleared, the first hour type is selected again, which
                // keeps WorkOrderTypeOfHour bound to a value for validation.
                HourTypeListView.SelectedIndex = 0;
            }
        }

        private void ClockOutCompleteButton_Click(object sender, RoutedEventArgs e)
        {
            ClockOut(true);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Restores the value captured at start-up, which may be null. No dialog result is set
            // here, so the caller does not see a success.
            this.WorkOrderCollection.IsActive = _wasActive;
            this.Close();
        }
    }
}
