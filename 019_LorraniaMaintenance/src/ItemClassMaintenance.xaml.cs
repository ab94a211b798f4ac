namespace Lorrania.Maintenance {
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Client.Setup;
    using Lorrania.Client.UIManager;
    using Lorrania.Client.Util;
    using Lorrania.Controls;
    using Lorrania.Maintenance.Report.Design;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Cache;
    using Lorrania.Services.Maintenance.Service;
    using System;

    /// <summary>
    /// ItemClass Maintenance Screen.
    /// </summary>
    public partial class ItemClassMaintenance : LorraniaMaintenanceWindowUserControl {
        #region Private Fields
        /// <summary>
        /// ItemClass Manager.
        /// </summary>
        private IItemClassManager _itemClassManager;
        #endregion

        #region Private Properties
        /// <summary>
        /// Gets or sets the ItemClass.
        /// </summary>
        private ItemClass ItemClass {
            get {
                return WorkingData as ItemClass;
            }

            set {
                WorkingData = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ItemClassMaintenance class.
        /// </summary>
        public ItemClassMaintenance() {
            this.InitializeComponent();
        }
        #endregion

        #region Functions
        #region Overriden Functions
        /// <summary>
        /// Initialize this object.
        /// </summary>
        public override void Initialize() {
            this._itemClassManager = ManagerFactory.GetInstance().GetManager<IItemClassManager>();
            this.MaintenanceModuleCode = "017";
            this.MaintenanceModulePermissionCode = "017001";

            this.ReportGroupCode = "008";
            this.MainListControl = this.itemClassListListView;
            base.Initialize();
        }

        /// <summary>
        /// Load the ListView Control to display the data.
        /// This function will be called on InitializeListView() function.
        /// </summary>
        protected override void LoadMainListControlData() {
            if (this._itemClassManager != null) {
                if (this.MainListControl != null) {
                    this.IsProcessing = true;

                    // Load data
                    GenericUtil<ItemClass>.LoadListViewCachedData(CachedData.ItemClassList, this.MainListControl as LorraniaListView);

                    // Add Sorting
                    this.itemClassListListView.Items.SortDescriptions.Add(new SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));

                    this.IsProcessing = false;

                    base.LoadMainListControlData();
                }
            }
        }

        /// <summary>
        /// Setup Main ListView Control.
        /// Add Columns.
        /// This function will be called on InitializeListView() function.
        /// </summary>
        protected override void SetupMainListControl() {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            GridViewColumn gridViewColumn;

            // Code Column
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(0, gridViewColumn);

            // Name Column
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(1, gridViewColumn);

            this.itemClassListListView.View = gridView;
        }

        /// <summary>
        /// Create new instance of data.
        /// </summary>
        protected override void CreateData() {
            this.ItemClass = new ItemClass();
        }

        /// <summary>
        /// Set Binding.
        /// This function will be called on InitializeData() function.
        /// </summary>
        protected override void SetBinding() {
            this.codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
        }

        /// <summary>
        /// Set Controls enable / disable status.
        /// </summary>
        protected override void SetControlsStatus() {
            //
            // Check Data Access Privilege.
            //
            if (!(this.MaintenancePermission.AccessPrivilege ?? false)) {
                this.CloseWindow();
            } else {
                if (this.IsNew) {
                    this.nameTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege ?? false;
                    this.codeTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege ?? false;
                } else {
                    this.nameTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege ?? false;
                    this.codeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege ?? false;
                }
            }
        }

        /// <summary>
        /// Set main buttons enable / disable status.
        /// </summary>
        protected override void SetMainButtonsStatus() {
            //
            // Check Data Save / Modify Access Privilege.
            //
            // Disable some button if no Add/Modify privilege.
            if (this.IsNew) {
                this.newButton.IsEnabled = false;
                if (!this.IsEdit) {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                } else {
                    this.saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege ?? false;
                    this.resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege ?? false;
                }

                // Delete button should disabled because this function need to select data first.
                this.deleteButton.IsEnabled = false;
            } else {
                this.newButton.IsEnabled = this.MaintenancePermission.AddPrivilege ?? false;
                if (!this.IsEdit) {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                } else {
                    this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege ?? false;
                    this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege ?? false;
                }

                // Delete Data Access Privilege
                this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege ?? false;
            }
        }

        /// <summary>
        /// Setup Controls status for create new mode.
        /// </summary>
        protected override void SetupControlsForCreateNew() {
            // Focus on textbox.
            this.codeTextBox.Focus();

            // Set other control's status.
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Validation for save data.
        /// Return true if validation is ok and saving data process can be done.
        /// Return false if validation is fail and cancel saving data process.
        /// </summary>
        /// <returns>Return true if validation is ok.</returns>
        protected override bool ValidateSaveData() {
            if (this.nameTextBox.TextBox.Text.Trim() == string.Empty) {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get Data.
        /// </summary>
        /// <param name="existData">Data that retrieved from preview function.
        /// It maybe null if no data was retrieved.</param>
        /// <returns>Data that retrieved.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData) {
            BusinessEntityBase returnData = null;
            ItemClass existItemClass = existData as ItemClass;

            if (existItemClass != null) {
                if (this._itemClassManager != null) {
                    returnData = this._itemClassManager.FindById(existItemClass.Id);
                }
            }

            return returnData;
        }

        /// <summary>
        /// Setup Controls status for open existing data.
        /// </summary>
        protected override void SetupControlsForOpenExist() {
            // Focus on textbox.
            this.codeTextBox.Focus();

            // Set other control's status.
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Save Data.
        /// Return true if successfully saving the data.
        /// Else show an error message and return false.
        /// If false is returned, the EndSaveData() function will not be performed,
        /// to allow user continue to modify data.
        /// </summary>
        /// <returns>True if successfully saving the data.</returns>
        protected override bool SaveData() {
            if (this.ItemClass != null) {
                if (this._itemClassManager != null) {
                    this.IsProcessing = true;
                    try {
                        // save this instance to database.
                        this._itemClassManager.Save(this.ItemClass);

                        //
                        // Reload Cache
                        //
                        CachedData.LoadItemClassList();

                        // Set edit mode to false.
                        this.IsEdit = false;
                    } catch (Exception ex) {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                        this.IsProcessing = false;
                        return false;
                    }

                    this.IsProcessing = false;
                }
            }

            return true;
        }

        /// <summary>
        /// EndSaveData will be called if the data was saved.
        /// </summary>
        protected override void EndSaveData() {
            //
            // Reload Cached Data.
            //
            CachedData.LoadItemClassList();

            base.EndSaveData();
        }

        /// <summary>
        /// Delete Data.
        /// Return true if successfully deleting the data.
        /// Else show an error message and return false.
        /// If false is returned, the EndDeleteData() function will not be performed.
        /// </summary>
        /// <returns>True if successfully deleting the data.</returns>
        protected override bool DeleteData() {
            if (this.ItemClass != null) {
                if (this._itemClassManager != null) {
                    this.IsProcessing = true;
                    try {
                        // deleting database.
                        this._itemClassManager.Delete(this.ItemClass);

                        //
                        // Reload Cache
                        //
                        CachedData.LoadItemClassList();

                        // Set edit mode to false.
                        this.IsEdit = false;
                    } catch (Exception ex) {
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                        this.IsProcessing = false;
                        return false;
                    }

                    this.IsProcessing = false;
                }
            }

            return true;
        }

        /// <summary>
        /// EndDeleteData will be called if the data was deleted.
        /// </summary>
        protected override void EndDeleteData() {
            //
            // Reload Cached Data.
            //
            CachedData.LoadItemClassList();

            base.EndDeleteData();
        }

        /// <summary>
        /// Create Report.
        /// </summary>
        /// <param name="reportDivision">Report Division to determine which report is being called.</param>
        /// <returns>A Report object.</returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision) {
            LorraniaReport returnReport = null;

            if (reportDivision != null) {
                Lorrania.BusinessObjects.Report report = reportDivision.Report;
                if (report != null) {
                    ReportType reportType = report.ReportType;
                    switch (reportType.Code) {
                        case "008001":
                            returnReport = new ItemClassReport();
                            break;
                    }
                }
            }

            return returnReport;
        }

        /// <summary>
        /// Load Report Data.
        /// </summary>
        /// <returns>A Report Data.</returns>
        protected override object LoadReportData() {
            return CachedData.ItemClassList;
        }
        #endregion

        #endregion

        private void NewButton_Click(object sender, RoutedEventArgs e) {
            this.CreateNew();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e) {
            this.Save();
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e) {
            this.ResetData();
        }
    }
}
