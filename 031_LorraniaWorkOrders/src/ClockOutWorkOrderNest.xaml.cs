/*
 * Lets a user clock out of a work order nest. The employees clocked in on the nest fill a combo
 * box. The chosen employee's clock-in records for the nest load into a grid, each stamped with the
 * current time as its time off and marked inactive. On OK every row is saved in one transaction.
 * Initialize fetches the two managers that the loads, checks and saves go through before it hands
 * off to the base class. IsProcessing is held while controls are filled, so the selection handler
 * ignores those programmatic changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services;
using Lorrania.Client.UIManager;
using System.Collections.ObjectModel;
using Lorrania.Persistence;
using Lorrania.Resources;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for ClockOutWorkOrderNest.xaml
    /// </summary>
    public partial class ClockOutWorkOrderNest : LorraniaMaintenanceDialogUserControl
    {
        #region Properties & Members
        /// <summary>
        /// Typed view of the base class's WorkingData. The as cast yields null when the working
        /// data is not a WorkOrderNest, which the employee loader checks for.
        /// </summary>
        private WorkOrderNest WorkOrderNest
        {
            get
            {
                return WorkingData as WorkOrderNest;
            }
            set
            {
                WorkingData = value;
            }
        }
        /// <summary>
        /// Set in Initialize and used to list the employees clocked in on the nest.
        /// </summary>
        private IUserManager _userManager;
        /// <summary>
        /// Set in Initialize; it counts, loads and saves the clock-in records shown in the grid.
        /// </summary>
        private IWorkOrderCollectionManager _workOrderCollectionManager;
        #endregion

        #region Constructors

        /// <summary>
        /// UI - Default constructor
        /// </summary>
        public ClockOutWorkOrderNest(WorkOrderNest workOrderNest)
        {
            // The nest to clock out of is kept as EditData, and Initialize passes true to the base
            // when it is set.
            EditData = workOrderNest;

            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            #region Get manager object.

            // Both managers come from the shared factory here, not in the constructor, so they are
            // null until Initialize runs; the loaders and SaveData test for that.
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            _workOrderCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();

            #endregion

            // Called last so the base class runs with both managers already set.
            base.Initialize(EditData != null);
        }

        /// <summary>
        /// Returns the entity it is given as it is, without fetching a fresh copy.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            return existData;
        }

        /// <summary>
        /// Returns two actions for the base class to run, one per manager; each asks its manager to
        /// compile functions given by name.
        /// </summary>
        protected override List<Action> CreateActionList()
        {
            return new List<Action>()
            {
                new Action(() => _userManager.CompileFunction("FindClockInByWorkOrderNestId")),
                new Action(() => 
                    {
                        _workOrderCollectionManager.CompileFunction("CountClockInByUserIdAndWorkOrderNestId");
                        _workOrderCollectionManager.CompileFunction("FindClockInByUserId");
                    }
                )
            };
        }

        /// <summary>
        /// Loads the controls data for open exist.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            #region Load 'employeeComboBox' Items.

            // The combo must hold its items before SetupControlsForOpenExist picks the current
            // user from them.
            LoadEmployeeComboBoxData();

            base.LoadControlsDataForOpenExist();

            #endregion
        }

        /// <summary>
        /// Loads the employee combo box data.
        /// </summary>
        private void LoadEmployeeComboBoxData()
        {
            // Blocks EmployeeComboBox_SelectionChanged while the items are replaced, since
            // changing ItemsSource can change the selection.
            IsProcessing = true;

            // Cleared first so that a missing nest, manager or result leaves the combo empty
            // rather than showing an older list.
            employeeComboBox.ItemsSource = null;

            if (WorkOrderNest != null && _userManager != null)
            {
                //Fill-In Employees Who Clocked In For The Given Work Order Nest.
                List<User> users = _userManager.FindClockInByWorkOrderNestId(WorkOrderNest.Id);
                // A null result leaves the combo with no items.
                if (users != null)
                {
                    employeeComboBox.ItemsSource = new ObservableCollection<User>(users);
                }
            }

            // Sort 'employeeComboBox'.
            employeeComboBox.Sort("FullName", ListSortDirection.Ascending);
            // Each User is shown by FullName, the same property the list is sorted on.
            employeeComboBox.DisplayMemberPath = "FullName";

            IsProcessing = false;
        }

        /// <summary>
        /// Setups the controls for open exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Keeps the selection handler from reacting to the default selection set below; the
            // grid is loaded directly afterwards instead.
            IsProcessing = true;

            //Default-Select The User In Employee ComboBox.
            int index = employeeComboBox.Items.IndexOf(UserContext.CurrentUser);
            // IndexOf returns -1 when the current user is not among the clocked-in employees, and
            // SelectedIndex -1 leaves nothing selected.
            employeeComboBox.SelectedIndex = index;

            IsProcessing = false;

            // The selection is read back rather than using CurrentUser, so an unmatched user
            // yields null and the grid gets no rows.
            User user = employeeComboBox.SelectedItem as User;
            LoadWorkOrderCollectionsDataGrid(user);

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Loads the work order collections data grid.
        /// </summary>
        private void LoadWorkOrderCollectionsDataGrid(User user)
        {
            // Suppresses the selection handler while the grid is refilled; the flag is reset at
            // the end.
            IsProcessing = true;

            // With a null user or manager the grid stays without a source, so SetMainButtonsStatus
            // sees no items and disables OK.
            workOrderCollectionsDataGrid.ItemsSource = null;

            if (user != null && _workOrderCollectionManager != null)
            {
                List<WorkOrderCollection> workOrderCollections = _workOrderCollectionManager.FindClockInByUserIdAndWorkOrderNestId(user.Id, WorkOrderNest.Id);
                if (workOrderCollections != null)
                {
                    // Read once so that every record gets the same time off.
                    DateTime now = DateTime.Now;
                    for (int i = 0, iLen = workOrderCollections.Count; i < iLen; i++)
                    {
                        WorkOrderCollection workOrderCollection = workOrderCollections[i];

                        // Stored as a 24-hour hour:minute string, and the date is dropped. For
                        // example, a clock time of 2:05 PM becomes "14:05".
                        workOrderCollection.TimeOff = now.ToString("HH:mm");
                        // Marks the record as no longer active and as modified; these edits stay
                        // in memory until SaveData saves them.
                        workOrderCollection.IsActive = false;
                        workOrderCollection.IsChanged = true;
                    }

                    // The new collection holds the same record objects, so edits made in the grid
                    // change the entities that SaveData later saves.
                    workOrderCollectionsDataGrid.ItemsSource = new ObservableCollection<WorkOrderCollection>(workOrderCollections);
                }

                // If there are no items, just fill datagrid with a new element collection.
                if (workOrderCollectionsDataGrid.ItemsSource == null)
                {
                    workOrderCollectionsDataGrid.ItemsSource = new ObservableCollection<WorkOrderCollection>();
                }
            }

            // Columns are rebuilt on every load, even when the grid has no source.
            SetupWorkOrderCollectionsDataGrid();

            IsProcessing = false;
        }

        private void SetupWorkOrderCollectionsDataGrid()
        {
            #region Setups 'workOrderCollectionsDataGrid'.

            // Clearing first keeps repeated loads from stacking duplicate columns.
            workOrderCollectionsDataGrid.Columns.Clear();

            // Running insert position, so the ten columns land at indexes 0 through 9 in the order
            // they are created.
            int count = 0;

            // ColumnWorkOrderNestNumber
            LorraniaDataGridTextColumn columnWorkOrderNestNumber = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
                Binding = new Binding("WorkOrderNestNumber"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnWorkOrderNestNumber);
            count++;

            // ColumnWorkOrderNumber
            LorraniaDataGridTextColumn columnWorkOrderNumber = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
                Binding = new Binding("WorkOrderNumber"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnWorkOrderNumber);
            count++;

            // ColumnItemPartNumber
            LorraniaDataGridTextColumn columnItemPartNumber = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber")),
                ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
                Binding = new Binding("Item.PartNumber"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnItemPartNumber);
            count++;

            // ColumnQuantityToFabricate
            LorraniaDataGridQuantityColumn columnQuantityToFabricate = new LorraniaDataGridQuantityColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityToFabricateShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
                Binding = new Binding("QuantityToFabricate"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnQuantityToFabricate);
            count++;

            // ColumnEstimatedHours
            LorraniaDataGridCommonDecimalColumn columnEstimatedHours = new LorraniaDataGridCommonDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "EstimatedHoursShort")),
                ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
                Binding = new Binding("EstimatedRunTime"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnEstimatedHours);
            count++;

            // Multiple percent is one of three editable columns, with Quantity and Scrapped; every
            // other column is read-only.
            LorraniaDataGridPercentColumn columnMultiple = new LorraniaDataGridPercentColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MultiplePercent")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("MultiplePercent"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnMultiple);
            count++;

            // ColumnTimeOn
            LorraniaDataGridTextColumn columnTimeOn = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOn")),
                ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
                Binding = new Binding("TimeOn"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnTimeOn);
            count++;

            // ColumnTimeOff
            LorraniaDataGridTextColumn columnTimeOff = new LorraniaDataGridTextColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "TimeOff")),
                ColumnMode = Lorrania.Controls.ColumnMode.ReadOnly,
                Binding = new Binding("TimeOff"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnTimeOff);
            count++;

            // ColumnQuantity
            LorraniaDataGridQuantityColumn columnQuantity = new LorraniaDataGridQuantityColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Quantity"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnQuantity);
            count++;

            // ColumnScrapped
            LorraniaDataGridDecimalColumn columnScrapped = new LorraniaDataGridDecimalColumn
            {
                Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Scrapped")),
                ColumnMode = Lorrania.Controls.ColumnMode.Editable,
                Binding = new Binding("Scrapped"),
                Width = DataGridLength.Auto
            };
            workOrderCollectionsDataGrid.Columns.Insert(count, columnScrapped);
            count++;

            #endregion

            // Load user preferences to datagrid.
            workOrderCollectionsDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // OK is enabled only when the grid has at least one record, so no selection or no
            // clock-ins means nothing can be saved.
            if (workOrderCollectionsDataGrid.Items.Count > 0)
                okButton.IsEnabled = true;
            else
                okButton.IsEnabled = false;
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // Without the manager nothing can be saved, so the save is reported as failed.
            if (_workOrderCollectionManager == null) return false;

            try
            {
                // All rows are saved inside one transaction. An exception from any Save skips
                // trans.Complete before the using block disposes the transaction.
                using (LorraniaTransaction trans = new LorraniaTransaction())
                {
                    ObservableCollection<WorkOrderCollection> workOrderCollections =
                        workOrderCollectionsDataGrid.ItemsSource as ObservableCollection<WorkOrderCollection>;

                    for (int i = 0, iLen = workOrderCollections.Count; i < iLen; i++)
                    {
                        WorkOrderCollection workOrderCollection =
                            workOrderCollections[i];

                        // Flagged again right before saving, so each row shown is saved whatever
                        // its flag became while it was edited.
                        workOrderCollection.IsChanged = true;

                        _workOrderCollectionManager.Save(workOrderCollection);
                    }

                    // Reached only after the loop has saved every row.
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                // Any failure in the loop or the transaction shows the error text with the
                // exception details, and the method returns false.
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", e.ToString()));

                IsProcessing = false;

                return false;
            }

            return true;
        }
        #endregion Methods

        #region Events
        private void EmployeeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes made while controls are being filled, such as the default
            // selection in SetupControlsForOpenExist.
            if (IsProcessing) return;

            User user = employeeComboBox.SelectedItem as User;

            // The manager's count is checked even for an employee listed in the combo. A count of
            // 0 shows a prompt and loads the grid with no user, so the grid ends up without rows.
            if (user != null && _workOrderCollectionManager.CountClockInByUserIdAndWorkOrderNestId(user.Id, WorkOrderNest.Id) == 0)
            {
                UIManager.UIManager.ShowPromptMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NotClockInValidationDialogMessage"));

                user = null;
            }

            // Receives null when nothing is selected or the check failed, which leaves the grid
            // without a source.
            LoadWorkOrderCollectionsDataGrid(user);

            // Refreshes OK after each reload, since the row count may have changed.
            SetMainButtonsStatus();
        }

        private void WorkOrderCollectionsDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
        }
        #endregion Events
    }
}
