/*
 * Runs the maintenance screen for lookup tables. A lookup table has header fields (code, name,
 * type, commodity, comment) and a grid of decimal lookup-value/return-value pairs. The base
 * maintenance control drives the lifecycle and calls the overrides here to load lists, bind
 * controls, validate, save and delete. The table being edited lives in the base's WorkingData. The
 * main list and the value grid are filled from CachedData, so every save or delete reloads those
 * caches. Value rows on a new table stay in memory until the table is saved, while on an existing
 * table each add, edit, delete or import is written at once and the screen is reopened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Query;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for LookupTableMaintenance.xaml
    /// </summary>
    public partial class LookupTableMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private variables

        /// <summary>
        /// The ILookupTableManager.
        /// </summary>
        ILookupTableManager _lookupTableManager = null;

        /// <summary>
        /// The ILookupTableValueManager.
        /// </summary>
        ILookupTableValueManager _lookupTableValueManager = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public LookupTableMaintenance()
        {
            // Builds the XAML controls; every control field used by the overrides below is null
            // until this has run.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The LookupTable.
        /// </summary>
        private LookupTable LookupTable
        {
            // Typed view over the base's WorkingData: it yields null when no working object is set
            // or when the object is not a LookupTable, and setting it replaces the base's working
            // object.
            get { return WorkingData as LookupTable; }
            set { WorkingData = value; }
        }

        #endregion
        
        #region View Initialization methods

        /// <summary>
        /// Initialize the control.
        /// </summary>
        public override void Initialize()
        {
            // Get the manager from ServiceFactory.
            _lookupTableManager = ManagerFactory.GetInstance().GetManager<ILookupTableManager>();
            // Get the manager from ServiceFactory.
            _lookupTableValueManager = ManagerFactory.GetInstance().GetManager<ILookupTableValueManager>();

            // The module and permission codes, like MainListControl below, are assigned before
            // base.Initialize so they are already in place when the base initialization runs.
            this.MaintenanceModuleCode = "046";
            this.MaintenanceModulePermissionCode = "046001";

            // Registers the list view as the base's main list, so LoadMainListControlData and its
            // guard on MainListControl refer to lookupTableListListView.
            this.MainListControl = lookupTableListListView;

            //Call the base method
            base.Initialize();
        }

        #endregion

        #region Load data methods

        /// <summary>
        /// Load data for controls.
        /// </summary>
        protected override void LoadControlsData()
        {
            // Load the data for LookupTableType combo box.
            LoadLookupTableTypeComboBoxData();

            // Load the data of Commodity combo box.
            LoadCommodityComboBoxData();


            // Call the base load data.
            base.LoadControlsData();
        }

        /// <summary>
        /// Load the data for LookupTableType combo box.
        /// </summary>
        private void LoadLookupTableTypeComboBoxData()
        {
            // IsProcessing is raised while lists are filled; CommodityComboBox_SelectionChanged
            // returns early while it is set, so loading items is not treated as a user edit.
            IsProcessing = true;

            // The wrapped control exposes its inner ComboBox, and that inner box is what gets
            // filled from the cached lookup table types.
            GenericUtil<LookupTableType>.LoadComboBoxCachedData(CachedData.LookupTableTypeList, new System.Windows.Controls.ComboBox[1] { lookupTableTypeComboBox.ComboBox });

            // Sorts through the items view rather than the source, so
            // CachedData.LookupTableTypeList itself keeps its order.
            this.lookupTableTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            this.lookupTableTypeComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Load data for LookupTable list view.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Both guards fail before Initialize has run, in which case nothing is loaded and the
            // base load is not called either.
            if (_lookupTableManager != null && MainListControl != null)
            {
                IsProcessing = true;
                // Rows come from the cache, not from the manager; EndSaveData and EndDeleteData
                // reload that cache so the list reflects changes.
                GenericUtil<LookupTable>.LoadListViewCachedData(CachedData.LookupTableList, MainListControl as LorraniaListView);
                IsProcessing = false;

                // Call the base load data.
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Load data for Commodity combo box.
        /// </summary>
        private void LoadCommodityComboBoxData()
        {
            IsProcessing = true;

            // The items are loaded first and the drop-down columns are built afterwards by
            // SetupCommodityComboBox.
            GenericUtil<Commodity>.LoadComboBoxCachedData(CachedData.CommodityList, new LorraniaMultiColumnComboBox[1] { commodityComboBox });
            SetupCommodityComboBox();

            // SetupCommodityComboBox sets DisplayMemberPath to Code, and this later assignment
            // overrides it, so the closed box shows the commodity description.
            commodityComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Builds the commodity drop-down columns in the order Code, Description, Cost,
        /// CostAsOfDate and LastUpdate; the counter i supplies insert positions 0 through 4, and
        /// all columns are read-only.
        /// </summary>
        private void SetupCommodityComboBox()
        {
            // Rows in the drop-down are sorted by Code ascending, even though the closed box ends
            // up displaying Description.
            commodityComboBox.Items.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
            commodityComboBox.DisplayMemberPath = "Code";

            // Clearing first keeps a second load from appending a duplicate set of columns.
            commodityComboBox.Columns.Clear();
            int i = 0;

            LorraniaDataGridTextColumn codeTextColumn = new LorraniaDataGridTextColumn();
            codeTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Code"));
            codeTextColumn.ColumnMode = ColumnMode.ReadOnly;
            codeTextColumn.Binding = new System.Windows.Data.Binding("Code");
            codeTextColumn.Width = DataGridLength.Auto;
            commodityComboBox.Columns.Insert(i, codeTextColumn);
            i++;

            LorraniaDataGridTextColumn descriptionTextColumn = new LorraniaDataGridTextColumn();
            descriptionTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionTextColumn.ColumnMode = ColumnMode.ReadOnly;
            descriptionTextColumn.Binding = new System.Windows.Data.Binding("Description");
            descriptionTextColumn.Width = DataGridLength.Auto;
            commodityComboBox.Columns.Insert(i, descriptionTextColumn);
            ++i;

            LorraniaDataGridStandardCurrencyColumn standardCurrencyColumn = new LorraniaDataGridStandardCurrencyColumn();
            standardCurrencyColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost"));
            standardCurrencyColumn.ColumnMode = ColumnMode.ReadOnly;
            standardCurrencyColumn.Binding = new System.Windows.Data.Binding("Cost");
            standardCurrencyColumn.Width = DataGridLength.Auto;
            commodityComboBox.Columns.Insert(i, standardCurrencyColumn);
            ++i;

            LorraniaDataGridDateColumn costAsOfDateDateColumn = new LorraniaDataGridDateColumn();
            costAsOfDateDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("CommodityMaintenance", "CostAsOfDate"));
            costAsOfDateDateColumn.ColumnMode = ColumnMode.ReadOnly;
            costAsOfDateDateColumn.Binding = new System.Windows.Data.Binding("CostAsOfDate");
            costAsOfDateDateColumn.Width = DataGridLength.Auto;
            commodityComboBox.Columns.Insert(i, costAsOfDateDateColumn);
            i++;

            LorraniaDataGridDateColumn lastUpdateDateColumn = new LorraniaDataGridDateColumn();
            lastUpdateDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastUpdateDate"));
            lastUpdateDateColumn.ColumnMode = ColumnMode.ReadOnly;
            lastUpdateDateColumn.Binding = new System.Windows.Data.Binding("LastUpdate");
            lastUpdateDateColumn.Width = DataGridLength.Auto;
            commodityComboBox.Columns.Insert(i, lastUpdateDateColumn);
            i++;
        }

        /// <summary>
        /// Setup the data grid of the main list control.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Column order in the main list is Code, Name, LastUpdateDate and Comment;
            // AllowsColumnReorder lets the user drag columns, and i gives the insert positions 0
            // through 3.
            GridView commodityGridView = new GridView();
            commodityGridView.AllowsColumnReorder = true;
            commodityGridView.Columns.Clear();
            int i = 0;

            // Setup the ListView columns.
            GridViewColumn codeGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                                    LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center,
                                                    "Code", TextAlignment.Left, null);
            commodityGridView.Columns.Insert(i, codeGridViewColumn);
            i++;

            // The header text and the bound path are both Name here.
            GridViewColumn descriptionGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                                            LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center,
                                                            "Name", TextAlignment.Left, null);
            commodityGridView.Columns.Insert(i, descriptionGridViewColumn);
            i++;

            // Date column bound to the table's LastUpdateDate, which CorrectSaveData and the value
            // handlers stamp.
            GridViewColumn lastUpdateDateGridViewColumn = Setup.AddListViewDateColumn(ColumnMode.ReadOnly,
                                                            LorraniaGUILanguage.GetGUIText("Common", "LastUpdateDate"), TextAlignment.Center,
                                                            "LastUpdateDate", TextAlignment.Left, null);

            commodityGridView.Columns.Insert(i, lastUpdateDateGridViewColumn);
            i++;

            GridViewColumn commentGridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, 
                                                        LorraniaGUILanguage.GetGUIText("Common", "Comment"), TextAlignment.Center,
                                                        "Comment", TextAlignment.Left, null);
            commodityGridView.Columns.Insert(i, commentGridViewColumn);
            i++;

            // Assigning a new GridView replaces whatever view the list had before.
            lookupTableListListView.View = commodityGridView;
        }

        #endregion

        #region Data methods

        /// <summary>
        /// Create the data.
        /// </summary>
        protected override void CreateData()
        {
            // A new table starts with an empty value collection, so the Add handler and Import can
            // append rows to a new table without a null check.
            LookupTable = new LookupTable();
            
            LookupTable.LookupTableValueList = new ObservableCollection<LookupTableValue>();
        }

        #endregion

        #region Controls Status and binding

        /// <summary>
        /// Set binding for controls.
        /// </summary>
        protected override void SetBinding()
        {
            // Additional other control's binding
            this.commodityComboBox.SetBinding(ComboBox.SelectedItemProperty, "Commodity");
            // Binding paths are given as plain strings, so they resolve against whatever
            // DataContext the controls inherit; the commodity binding is set again in
            // SetCachedControlsBinding.
            this.lookupTableTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "LookupTableType");
            this.codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            this.commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
            // The label is assigned once rather than bound, so it shows the date as it stood when
            // SetBinding ran, and it is empty when the date is null.
            this.lastUpdateDateLabel1.Content = LookupTable.LastUpdateDate.HasValue ? LookupTable.LastUpdateDate.Value.ToShortDateString() : string.Empty;
        }

        /// <summary>
        /// Set controls access privilege.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // A null AccessPrivilege counts as no access, and the window is closed before any
            // control state is set.
            if (!this.MaintenancePermission.AccessPrivilege.GetValueOrDefault() || !this.MaintenancePermission.AccessPrivilege.HasValue)
            {
                //Close window
                this.CloseWindow();
                return;
            }

            // New records use AddPrivilege and existing ones use ModifyPrivilege; a null privilege
            // disables the box, and the lookup type combo is not touched here.
            if (this.IsNew)
            {
                //Add data
                //Set Controls
                this.codeTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                this.commentTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                this.nameTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                this.commodityComboBox.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
            }
            else
            {
                //Edit data
                //Set Controls
                this.codeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
                this.commentTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
                this.nameTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
                this.commodityComboBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
            }
        }

        /// <summary>
        /// Set the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // For example, an existing record being edited with Modify but without Delete rights
            // gets New per AddPrivilege, Save and Reset enabled, and Delete disabled; an unedited
            // record never has Save or Reset enabled.
            if (this.IsNew)
            {
                this.newButton.IsEnabled = false;
                if (!this.IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                    this.resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                }
                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() && this.MaintenancePermission.AddPrivilege.HasValue;
                if (!this.IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
                    this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && this.MaintenancePermission.ModifyPrivilege.HasValue;
                }
                this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege.GetValueOrDefault() && this.MaintenancePermission.DeletePrivilege.HasValue;
            }
            // Import depends only on a working table existing, not on any privilege.
            this.importButton.IsEnabled = this.LookupTable != null;
        }

        /// <summary>
        /// Setup controls if create a new data.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.codeTextBox.Focus();

            // Clears the grid so rows from the previously opened table do not remain visible on
            // the blank record.
            this.lookupTableValuesDataGrid.ItemsSource = null;

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Validate the control data before save.
        /// </summary>
        /// <returns>True if data is valid.</returns>
        protected override bool ValidateSaveData()
        {
            string warningMessage = string.Empty;
            string warningMessageTitle = LorraniaGUILanguage.GetGUIText("Common", "WarningDialogTitle");

            // Trim makes whitespace-only input count as blank. Code is checked before Name, and
            // the first failure shows a warning, moves focus to that box and stops validation.
            if (this.codeTextBox.Text.Trim() == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                this.codeTextBox.Focus();
                return false;
            }

            if (this.nameTextBox.Text.Trim() == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.nameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get data from LookupTable to validate if the data is already modified by other user.
        /// </summary>
        /// <param name="existData">The existing data.</param>
        /// <returns>The data.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Reloads the stored copy by Id so the base can compare it with the edited one; the
            // result is null when the argument is not a LookupTable or the manager is missing.
            BusinessEntityBase data = null;
            LookupTable lookupTable = existData as LookupTable;
            if (lookupTable != null && _lookupTableManager != null)
            {
                data = _lookupTableManager.FindById(lookupTable.Id);
            }

            return data;
        }

        /// <summary>
        /// Setup controls if open a existing data.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        #endregion

        #region Save methods

        /// <summary>
        /// Correct the save data.
        /// Override this method to correct or add the data before save.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Only an existing table with changes gets a new LastUpdateDate; a new table keeps
            // whatever date it already has.
            if (this.LookupTable.IsChanged && !this.LookupTable.IsNew)
            {
                this.LookupTable.LastUpdateDate = DateTime.Now;
            }
            base.CorrectSaveData();
        }

        /// <summary>
        /// Save data.
        /// </summary>
        /// <returns>True if the save sucessfully. False if not.</returns>
        protected override bool SaveData()
        {
            // Returns true without saving when there is no table or manager. On failure, the full
            // exception text is shown, IsProcessing is cleared and false is returned; the value
            // handlers below call EndSaveData only after a true result.
            if (this.LookupTable != null && _lookupTableManager != null)
            {
                IsProcessing = true;
                try
                {
                    _lookupTableManager.Save(this.LookupTable);
                    //Setup Controls for Data Already Saved
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Actions after save is processed.
        /// </summary>
        protected override void EndSaveData()
        {
            //refresh cachedetails
            CachedData.LoadLookupTableValueList();
            // Both caches are reloaded because the main list reads the table cache and the value
            // grid reads the value cache.
            CachedData.LoadLookupTableList();

            base.EndSaveData();
        }

        #endregion

        #region Delete methods

        /// <summary>
        /// Delete data.
        /// </summary>
        /// <returns>True if the delete success. False if not.</returns>
        protected override bool DeleteData()
        {
            // Follows the same pattern as SaveData: true when nothing was attempted, false with an
            // error box when the manager throws.
            if (this.LookupTable != null && _lookupTableManager != null)
            {
                IsProcessing = true;
                try
                {
                    _lookupTableManager.Delete(this.LookupTable);
                    //Setup Controls for Data Already Saved
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Actions after delete is processed.
        /// </summary>
        protected override void EndDeleteData()
        {
            // The caches are reloaded so the deleted table and its values drop out of the list and
            // grid sources.
            CachedData.LoadLookupTableValueList();
            CachedData.LoadLookupTableList();
            base.EndDeleteData();
        }

        #endregion

        #region Data Grid Control Methods

        /// <summary>
        /// Load data for controls if open a existing data.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // For an existing record, only the value grid needs per-record data; the combo boxes
            // were filled by LoadControlsData.
            LoadLookupTableValueDataGridData();
        }

        private void LoadLookupTableValueDataGridData()
        {
            IsProcessing = true;
            this.lookupTableValuesDataGrid.ItemsSource = null;
            if (this.LookupTable != null)
            {
                // Values are taken from the cache by matching LookupTableFK to the table Id and
                // are sorted by LookupValue ascending, so cached values 5, 1 and 3 appear as 1, 3,
                // 5.
                List<LookupTableValue> lookupTableValueList = CachedData.LookupTableValueList.Where(lt => lt.LookupTableFK == this.LookupTable.Id).OrderBy(lt => lt.LookupValue).ToList();
                if (lookupTableValueList != null)
                {
                    this.LookupTable.LookupTableValueList = null;
                    // The cached rows replace the table's in-memory collection, so any value not
                    // yet in the cache is dropped from it.
                    this.LookupTable.LookupTableValueList = new ObservableCollection<LookupTableValue>(lookupTableValueList);
                }

                if (this.LookupTable.LookupTableValueList == null)
                {
                    this.LookupTable.LookupTableValueList = new ObservableCollection<LookupTableValue>();
                }
                // The grid is bound to the table's own collection, so the Add, Edit and Delete
                // handlers change what the grid shows by changing that collection.
                this.lookupTableValuesDataGrid.ItemsSource = this.LookupTable.LookupTableValueList;
            }

            SetupLookupTableLineDataGrid();
            IsProcessing = false;
        }

        /// <summary>
        /// Both columns are read-only; rows are changed only through the add, edit and delete
        /// buttons and the value dialog.
        /// </summary>
        private void SetupLookupTableLineDataGrid()
        {
            this.lookupTableValuesDataGrid.Columns.Clear();
            int i = 0;

            LorraniaDataGridDecimalColumn lookupValueDecimalColumn = new LorraniaDataGridDecimalColumn();
            lookupValueDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LookupValue"));
            lookupValueDecimalColumn.ColumnMode = ColumnMode.ReadOnly;
            lookupValueDecimalColumn.Binding = new System.Windows.Data.Binding("LookupValue");
            lookupValueDecimalColumn.Width = DataGridLength.Auto;
            this.lookupTableValuesDataGrid.Columns.Insert(i, lookupValueDecimalColumn);
            i++;

            LorraniaDataGridDecimalColumn returnValueDecimalColumn = new LorraniaDataGridDecimalColumn();
            returnValueDecimalColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ReturnValue"));
            returnValueDecimalColumn.ColumnMode = ColumnMode.ReadOnly;
            returnValueDecimalColumn.Binding = new System.Windows.Data.Binding("ReturnValue");
            returnValueDecimalColumn.Width = DataGridLength.Auto;
            this.lookupTableValuesDataGrid.Columns.Insert(i, returnValueDecimalColumn);
            i++;

            lookupTableValuesDataGrid.ShowButtons(true, true, true); // Show add, edit and delete button.
        }


        private void LookupTableValuesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// The dialog is opened with null to create a value, and a null result means nothing is
        /// added. A new table keeps the row in memory, linked by object reference. An existing
        /// table gets the row written at once by saving the whole table.
        /// </summary>
        private void LookupTableValuesDataGrid_Add(object sender, RoutedEventArgs e)
        {
            LookupTableValue lookupTableValue = UIManager.UIManager.ShowLookupTableValueMaintenanceDialog(null);

            if (lookupTableValue != null)
            {
                if (this.LookupTable.IsNew)
                {
                    lookupTableValue.LookupTable = this.LookupTable;

                    this.LookupTable.LookupTableValueList.Add(lookupTableValue);
                    // Setting ItemsSource to null before assigning the same collection again
                    // forces the grid to rebuild its rows.
                    this.lookupTableValuesDataGrid.ItemsSource = null;
                    this.lookupTableValuesDataGrid.ItemsSource = this.LookupTable.LookupTableValueList;
                    this.lookupTableValuesDataGrid.AddButtonFocus(); // Set focus to add button.
                }
                else
                {
                    // An existing table is linked by key, not by object reference, and the whole
                    // table is then saved immediately.
                    lookupTableValue.LookupTableFK = this.LookupTable.Id;
                    // The pair is captured before saving because OpenExist reloads the collection
                    // from the cache with new objects, so the row can only be found again by its
                    // values.
                    decimal lookupValue = lookupTableValue.LookupValue.Value;
                    decimal returnValue = lookupTableValue.ReturnValue.Value;
                    this.LookupTable.LookupTableValueList.Add(lookupTableValue);
                    this.LookupTable.LastUpdateDate = DateTime.Now;
                    LookupTable.IsChanged = true;
                    if (this.SaveData())
                    {
                        this.EndSaveData();
                        this.OpenExist(this.LookupTable); // Refresh.
                        // Reselects the first row whose lookup and return values match the
                        // captured pair; when two rows share the pair, the first one wins.
                        this.lookupTableValuesDataGrid.SelectedItem = this.LookupTable.LookupTableValueList.Where(lt => lt.LookupValue == lookupValue && lt.ReturnValue == returnValue).FirstOrDefault();
                        this.lookupTableValuesDataGrid.AddButtonFocus(); // Set focus to add button.
                    }
                }
            }
        }

        private void LookupTableValuesDataGrid_Edit(object sender, RoutedEventArgs e)
        {
            // Without a selected row there is nothing to edit, and the handler does nothing.
            LookupTableValue lookupTableValue = this.lookupTableValuesDataGrid.SelectedItem as LookupTableValue;

            if (lookupTableValue == null)
            {
                return;
            }

            // The position is taken before the dialog, because the row returned by the dialog is
            // put back into that same slot.
            int j = this.LookupTable.LookupTableValueList.IndexOf(lookupTableValue);

            lookupTableValue = UIManager.UIManager.ShowLookupTableValueMaintenanceDialog(lookupTableValue);

            // Nothing happens when the dialog returns null or returns an unchanged value.
            if (lookupTableValue != null && lookupTableValue.IsChanged)
            {
                if (this.LookupTable.IsNew)
                {
                    lookupTableValue.LookupTable = this.LookupTable;

                    this.LookupTable.LookupTableValueList.RemoveAt(j);
                    this.LookupTable.LookupTableValueList.Insert(j, lookupTableValue);
                    this.lookupTableValuesDataGrid.ItemsSource = null;
                    this.lookupTableValuesDataGrid.ItemsSource = this.LookupTable.LookupTableValueList;
                }
                else
                {
                    // For an existing table, the edited row is flagged, put back into its slot and
                    // saved immediately with the table, and the screen is then reloaded and the
                    // row reselected by its pair.
                    lookupTableValue.IsChanged = true;
                    decimal lookupValue = lookupTableValue.LookupValue.Value;
                    decimal returnValue = lookupTableValue.ReturnValue.Value;
                    this.LookupTable.LookupTableValueList.RemoveAt(j);
                    this.LookupTable.LookupTableValueList.Insert(j, lookupTableValue);
                    this.LookupTable.LastUpdateDate = DateTime.Now;
                    LookupTable.IsChanged = true;
                    if (this.SaveData())
                    {
                        this.EndSaveData();
                        this.OpenExist(this.LookupTable); // Refresh.
                        this.lookupTableValuesDataGrid.SelectedItem = this.LookupTable.LookupTableValueList.Where(lt => lt.LookupValue == lookupValue && lt.ReturnValue == returnValue).FirstOrDefault();
                    }
                }
            }
        }

        private void LookupTableValuesDataGrid_Delete(object sender, RoutedEventArgs e)
        {
            LookupTableValue lookupTableValue = this.lookupTableValuesDataGrid.SelectedItem as LookupTableValue;

            if (lookupTableValue == null)
            {
                return;
            }

            // The index is kept so that a neighbouring row can be selected after the removal.
            int i = this.LookupTable.LookupTableValueList.IndexOf(lookupTableValue);

            // Nothing is removed unless the value manager is present and ConfirmDelete returns
            // true.
            if (_lookupTableValueManager != null && ConfirmDelete())
            {
                if (this.LookupTable.IsNew)
                {
                    // On a new table the row only ever existed in memory, so removing it from the
                    // collection is enough.
                    this.LookupTable.LookupTableValueList.Remove(lookupTableValue);

                    this.lookupTableValuesDataGrid.ItemsSource = null;
                    this.lookupTableValuesDataGrid.ItemsSource = this.LookupTable.LookupTableValueList;
                }
                else
                {
                    lookupTableValue.IsChanged = true;

                    // On an existing table the row moves from the live list to
                    // DeletedLookupTableValueList, and the table is saved at once so the removal
                    // is written.
                    this.LookupTable.LookupTableValueList.RemoveAt(i);
                    this.LookupTable.DeletedLookupTableValueList.Add(lookupTableValue);

                    this.LookupTable.LastUpdateDate = DateTime.Now;
                    LookupTable.IsChanged = true;
                    if (this.SaveData())
                    {
                        this.EndSaveData();
                        this.OpenExist(this.LookupTable); // Refresh.
                    }
                }
                // Keeps the selection on the same position, or on the previous row when the last
                // row was removed. For example, deleting index 2 of 3 rows leaves 2 rows, so i
                // becomes 1; deleting the only row gives -1, which clears the selection.
                if (i > this.lookupTableValuesDataGrid.Items.Count - 1)
                {
                    i--;
                }
                lookupTableValuesDataGrid.SelectedIndex = i;
            }
        }


        #endregion

        private void CommodityComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes raised while lists load or bindings are reset are ignored.
            if (IsProcessing)
            {
                return;
            }

            // Only a user's choice reaches the base's ChangeEditStatus.
            ChangeEditStatus();
        }

        /// <summary>
        /// Set the control's binding which cached too.
        /// </summary>
        protected override void SetCachedControlsBinding()
        {
            // Rebinding can change the selected item, so IsProcessing suppresses the selection
            // handler for the duration of the rebinding.
            IsProcessing = true;
            this.commodityComboBox.SetBinding(ComboBox.SelectedItemProperty, "Commodity");
            IsProcessing = false;
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            Import();
        }
        private void Import()
        {
            // A null or empty path means the dialog was cancelled, and nothing is read.
            string csvFile = Lorrania.Client.Util.Util.OpenCVSFileDialog();
            if (csvFile == null || csvFile == string.Empty)
            {
                return;
            }

            decimal lookupValue = 0m;
            decimal returnValue = 0m;
            bool csvFound = false;
            string[] lineDatas = null;

            StreamReader streamReader = null;
            try
            {
                streamReader = new StreamReader(csvFile);
                // Reads line by line until Peek reports the end of the file.
                while (streamReader.Peek() > -1)
                {
                    string readCSVLine = streamReader.ReadLine();
                    // Tab is tried first, and comma is used when the line has no tab. For example,
                    // "10,2.5" splits into one field on tab and into "10" and "2.5" on comma.
                    lineDatas = readCSVLine.Split('\t');
                    if (lineDatas.Length <= 1) // Just one value.
                    {
                        lineDatas = readCSVLine.Split(',');
                    }

                    // Both values are reset for each line, so a failed parse never reuses the
                    // previous line's numbers.
                    lookupValue = 0m;
                    returnValue = 0m;

                    //Parse data
                    try
                    {
                        // Parsing uses the current culture. A line with a single field throws on
                        // index 1, and non-numeric text such as a header row throws as well.
                        // Either exception is swallowed, leaving returnValue at 0 so the line is
                        // skipped.
                        lookupValue = Convert.ToDecimal(lineDatas[0]);
                        returnValue = Convert.ToDecimal(lineDatas[1]);
                    }
                    catch
                    {
                        
                    }

                    // Only strictly positive pairs are kept: "0,5" and "-1,2" are skipped, and
                    // "10,2.5" becomes LookupValue 10 and ReturnValue 2.5.
                    if (lookupValue > 0 && returnValue > 0)
                    {
                        csvFound = true;

                        LookupTableValue lookupTableValue = new LookupTableValue();

                        lookupTableValue.LookupValue = lookupValue;
                        lookupTableValue.ReturnValue = returnValue;

                        // For an existing table, each row is saved on its own through the value
                        // manager. A failed row shows an error and the import moves on to the next
                        // line, and continue keeps the row out of the in-memory list.
                        if (!this.LookupTable.IsNew)
                        {
                            lookupTableValue.LookupTableFK = this.LookupTable.Id;
                            try
                            {
                                this._lookupTableValueManager.Save(lookupTableValue);
                            }
                            catch (Exception eSave)
                            {
                                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { eSave.ToString() }));
                            }
                            continue;
                        }

                        // For a new table, rows are attached to the in-memory table and are
                        // written when the table itself is saved.
                        lookupTableValue.LookupTable = this.LookupTable;
                        this.LookupTable.LookupTableValueList.Add(lookupTableValue);
                    }

                }
                streamReader.Close();
            }
            catch (Exception eX)
            {
                // A read or open error shows its message and ends the import; rows of an existing
                // table that were already saved before the error stay saved.
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(eX.Message);
                return;
            }

            // The screen is refreshed only if at least one valid row was found. An existing table
            // reloads the value cache and rebuilds the grid from it. A new table rebinds the grid
            // and marks the record as edited, which enables Save.
            if (csvFound == true)
            {
                if (!this.LookupTable.IsNew)
                {
                    CachedData.LoadLookupTableValueList();
                    this.LoadLookupTableValueDataGridData();
                }
                else
                {
                    this.lookupTableValuesDataGrid.ItemsSource = null;
                    this.lookupTableValuesDataGrid.ItemsSource = this.LookupTable.LookupTableValueList;
                    ChangeEditStatus();
                }
            }

            return;
        }

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The code "103" is passed as it stands; a null result means the editor was cancelled,
            // and otherwise the text is written to the table's Comment directly rather than to the
            // text box.
            string data = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("103", this.commentTextBox.Text);
            if (data != null)
            {
                this.LookupTable.Comment = data;
            }
        }

    }
}
