/*
 * Clocks a user into a work order assembly by building a WorkOrderCollection record, letting the
 * user pick a machine and a type of hours, and saving it. The constructor keeps the assembly.
 * Initialize resolves the machine and work order collection managers. LoadControlsData fills the
 * two list views and CreateData builds the default record with a server-supplied time on.
 * SetBinding ties the controls to the record's properties. Saving runs ValidateSaveData, then
 * SaveData, then EndSaveData refreshes the kiosk's labor display; the record itself lives in the
 * base class's WorkingData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.Dictionary;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Controls;
using Lorrania.Kiosk.UIManager;

namespace Lorrania.Kiosk.WorkOrderPages
{
    /// <summary>
    /// Interaction logic for WOClockInWindow.xaml
    /// </summary>
    public partial class WOClockInWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Data

        //Data access services
        IMachineManager _machineManager;
        IWorkOrderCollectionManager _workOrderCollectionManager;

        //Properties
        WorkOrderCollection WorkOrderCollection
        {
            // Because of the `as` cast, a WorkingData of any other type reads back as null instead
            // of throwing.
            get { return WorkingData as WorkOrderCollection; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// The assembly being clocked into. It feeds CreateWorkOrderCollection and supplies the
        /// work center used to look up machines. When it is null, the machine list stays empty.
        /// </summary>
        WorkOrderAssembly _workOrderAssembly;

        #endregion

        #region Constructors
        public WOClockInWindow(WorkOrderAssembly workOrderAssembly)
        {
            _workOrderAssembly = workOrderAssembly;
            InitializeComponent();
        }
        #endregion

        #region Methods
        public override void Initialize()
        {
            // Both managers are resolved before base.Initialize runs. ValidateSaveData and
            // SaveData call _workOrderCollectionManager without a null check, so this step must
            // not be skipped.
            _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
            base.Initialize();
        }

        /// <summary>
        /// Returns an empty list, so this dialog adds no extra actions of its own.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            List<Action> actions = new List<Action>();
            return actions;
        }

        protected override void LoadControlsData()
        {
            // Type of hours loads before machines, and each loader wraps its own work in
            // IsProcessing.
            LoadTypeOfHoursListViewData();
            LoadMachinesListViewData();
            base.LoadControlsData();
        }

        private void LoadTypeOfHoursListViewData()
        {
            // IsProcessing makes TypeOfHoursListView_SelectionChanged return early while the items
            // are swapped. Without it, clearing ItemsSource would drop the selection to null and
            // force index 0 in the middle of the load.
            IsProcessing = true;
            //Load types of hours for the ListView
            typeOfHoursListView.ItemsSource = null;
            // Shows the cached types of hours sorted by Description. OrderBy is deferred, so the
            // sort happens when the list view enumerates it.
            typeOfHoursListView.ItemsSource = CachedData.WorkOrderTypeOfHourList
                                                        .OrderBy(type => type.Description);
            SetupTypeOfHoursListView();
            IsProcessing = false;
        }

        private void SetupTypeOfHoursListView()
        {
            //Create GridViewColumn to setup the ListView
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            // The counter starts at 0, so the single column is inserted at index 0.
            int column = 0;

            // Builds a fixed-mode column with a centred, localized "TypeOfHours" header and
            // left-aligned cells bound to each item's Description.
            GridViewColumn col = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                                                             LorraniaGUILanguage.GetGUIText("Common", "TypeOfHours"),
                                                             TextAlignment.Center,
                                                             "Description",
                                                             TextAlignment.Left,
                                                             null,
                                                             Double.NaN);
            gridView.Columns.Insert(column++, col);

            typeOfHoursListView.View = gridView;
        }

        private void LoadMachinesListViewData()
        {
            IsProcessing = true;
            //Load machines for the ListView
            machinesListView.ItemsSource = null;
            // ItemsSource stays null when there is no assembly, no machine manager, no work
            // center, or the lookup returns null. SetupMachinesListView still runs in each case,
            // so the column header appears even over an empty list.
            if (_workOrderAssembly != null && _machineManager != null)
            {
                if (_workOrderAssembly.WorkCenter != null)
                {
                    List<Machine> machineList = _machineManager.FindByWorkCenterId(_workOrderAssembly.WorkCenter.Id);
                    if (machineList != null)
                    {
                        // The ObservableCollection constructor copies the returned machines into a
                        // new collection that the list view binds to.
                        machinesListView.ItemsSource = new ObservableCollection<Machine>(machineList);
                    }
                }
            }
            SetupMachinesListView();
            IsProcessing = false;
        }

        private void SetupMachinesListView()
        {
            //Create GridViewColumn to setup the ListView
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            int column = 0;

            // Same layout as the type-of-hours column, but with a localized "Machine" header and
            // cells bound to MachineDescription.
            GridViewColumn col = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                                                             LorraniaGUILanguage.GetGUIText("Common", "Machine"),
                                                             TextAlignment.Center,
                                                             "MachineDescription",
                                                             TextAlignment.Left,
                                                             null,
                                                             Double.NaN);
            gridView.Columns.Insert(column++, col);

            machinesListView.View = gridView;
        }

        protected override void CreateData()
        {
            //Create the default work order
            WorkOrderCollection = WorkOrderParameter.CreateWorkOrderCollection(_workOrderAssembly, UserContext.CurrentUser);
            WorkOrderCollection.SetTimeOn(Util.GetServerDate());
        }

        protected override void SetBinding()
        {
            //Booleans
            overtimeCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "IsOvertime");
            multiplePercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MultiplePercent");
            reworkCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Rework");
            unattendedCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Unattended");
            unattendedPercentTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "UnattendedPercentage");
            helperCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Helper");

            //List Views
            machinesListView.SetBinding(LorraniaListView.SelectedItemProperty, "Machine");
            // Both list selections are bound, so picking a row writes the chosen Machine or
            // WorkOrderTypeOfHour onto the record. ValidateSaveData later rejects a save with no
            // type of hours.
            typeOfHoursListView.SetBinding(LorraniaListView.SelectedItemProperty, "WorkOrderTypeOfHour");

            //String
            commentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Comment");
            // Dotted paths reach into nested objects. These three text boxes show the assembly's
            // comment, instructions and tooling comment.
            routerCommentTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderAssembly.Comment");
            instructionTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderAssembly.Instructions");
            toolingTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkOrderAssembly.ToolingComment");

            workCenterTextBox.SetBinding(LorraniaTextBox.TextProperty, "WorkCenter.Description");
        }

        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            // With a non-empty list the first machine is preselected; with an empty list the index
            // stays -1 and nothing is selected. For example, three machines give index 0 and zero
            // machines give -1.
            int selectedIndex = -1;
            // Select the first machine
            if (machinesListView.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            machinesListView.SelectedIndex = selectedIndex;

            IsProcessing = false;
        }


        protected override bool ValidateSaveData()
        {
            //Check if user can clock in to this job
            List<WOCClockInError> errorList = _workOrderCollectionManager.CanUserClockIntoJob(Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentUser.Id, Lorrania.Client.UIManager.UIManager.CurrentUserContext.CurrentDivision);
            // Asks the manager whether this user and division may clock into the job before any
            // field checks run. Each returned error is looked up in WorkOrderCollectionDictionary
            // and added on its own line after "Errors: ". For example, two errors produce "Errors:
            // " followed by two message lines, and the save stops.
            if (errorList.Count > 0)
            {
                string message = "Errors: ";
                foreach (WOCClockInError error in errorList)
                {
                    message += Environment.NewLine;
                    message += WorkOrderCollectionDictionary.WOCClockInErrorMessageList[error];
                }
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(message);
                return false;
            }

            // The required fields are checked in a fixed order. Only the first missing one is
            // reported, and the method returns false at once, so the user fixes problems one at a
            // time.
            if (WorkOrderCollection.Router == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingRouter"));
                return false;
            }
            if (WorkOrderCollection.WorkCenter == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingWorkCenter"));
                return false;
            }
            if (WorkOrderCollection.User == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingEmployee"));
                return false;
            }
            if (WorkOrderCollection.WorkOrderTypeOfHour == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingTypeOfHour"));
                return false;
            }
            if (WorkOrderCollection.WorkOrderAssemblyNumber == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingWorkOrderAssemblyNumber"));
                return false;
            }
            if (WorkOrderCollection.WorkOrderNumber == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingWorkOrderNumber"));
                return false;
            }
            if (WorkOrderCollection.DateStamp == null)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingDateStamp"));
                return false;
            }
            // TimeOn is text, so a value made only of spaces trims to length 0 and counts as
            // missing, the same as null.
            if (WorkOrderCollection.TimeOn == null || WorkOrderCollection.TimeOn.Trim().Length == 0)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingTimeOn"));
                return false;
            }
            // IsActive is checked against both null and false, so only a record explicitly marked
            // active can be saved.
            if (WorkOrderCollection.IsActive == null || WorkOrderCollection.IsActive == false)
            {
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WOClockInWindow", "ErrorMissingIsActive"));
                return false;
            }
            return true;
        }

        protected override bool SaveData()
        {
            try
            {
                // Any exception from Save is caught without inspecting it. The user sees the
                // generic save-failure box and SaveData returns false.
                _workOrderCollectionManager.Save(WorkOrderCollection);
            }
            catch
            {
                Lorrania.Client.UIManager.UIManager.ShowFailSaveMessageBox();
                return false;
            }
            return true;

        }

        protected override void EndSaveData()
        {
            // This calls the Kiosk UIManager, not the Lorrania.Client UIManager used for the
            // message boxes elsewhere in this class, so the kiosk's labor control reloads after
            // the new clock-in.
            Lorrania.Kiosk.UIManager.UIManager.RefreshLaborControl();
        }

        #endregion

        #region Events
        private void TypeOfHoursListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made while a loader runs are ignored, so a list view that is being cleared
            // is not forced back to a selection.
            if (IsProcessing) return;

            // Outside loading, a cleared selection is pushed back to the first row. This keeps a
            // type of hours chosen and the bound WorkOrderTypeOfHour from going null through the
            // UI.
            if (typeOfHoursListView.SelectedItem == null)
            {
                // Select first element
                typeOfHoursListView.SelectedIndex = 0;
            }
        }
        #endregion
    }
}
