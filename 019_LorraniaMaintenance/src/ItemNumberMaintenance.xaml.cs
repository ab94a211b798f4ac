/*
 * Maintenance screen for item number records, filling in the hooks of a shared maintenance window
 * base class. Initialize fetches the item number manager and sets the module, permission and
 * report codes plus the list control, all before base.Initialize runs. The list and the report
 * both read CachedData.ItemNumberList, so every save and delete reloads that cache for the screen
 * to show the change. Code and Name are edited through bindings on the current WorkingData. The
 * permission flags are nullable, and null is treated as denied when enabling inputs and buttons.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Client.Setup;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance
{
    public partial class ItemNumberMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Attributes
        #endregion

        #region Properties
        #region Member Properties
        /// <summary>
        /// Stays null until Initialize runs; every method that uses it checks for null and then
        /// does nothing.
        /// </summary>
        private IItemNumberManager _itemNumberManager;
        #endregion

        #region Formatting Function
        #endregion

        #region Custom Properties
        /// <summary>
        /// Typed view of the base class WorkingData; the as cast yields null when WorkingData holds
        /// some other type, and SaveData and DeleteData then skip their work.
        /// </summary>
        private ItemNumber ItemNumber
        {
            get { return WorkingData as ItemNumber; }
            set { WorkingData = value; }
        }
        #endregion
        #endregion

        #region Constructors
        public ItemNumberMaintenance()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        #region Parent Override Methods
        /// <summary>
        /// Initialize form and data
        /// </summary>
        public override void Initialize()
        {
            // Get Manager
            _itemNumberManager = ManagerFactory.GetInstance().GetManager<IItemNumberManager>();

            // These codes and MainListControl are assigned before base.Initialize so the base
            // class sees them when it runs.
            MaintenanceModuleCode = "017";
            MaintenanceModulePermissionCode = "017001";
            ReportGroupCode = "009";

            // If this stays null, LoadMainListControlData loads nothing.
            MainListControl = this.itemNumberListListView;

            base.Initialize();
        }

        /// <summary>
        /// Load main list control data
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_itemNumberManager != null && MainListControl != null)
            {
                IsProcessing = true;
                // Rows come from the client cache, not from the manager, so the list only changes
                // after CachedData.LoadItemNumberList has run.
                GenericUtil<ItemNumber>.LoadListViewCachedData(CachedData.ItemNumberList, MainListControl as LorraniaListView);
                // Sorts the view by the Name property, ascending, independent of the order of the
                // cached list.
                this.itemNumberListListView.Items.SortDescriptions.Add(
                    new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
                // The flag is cleared before the base call, so the base class runs while the
                // screen is not marked as processing.
                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Setup main list control
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Prepare Gridview
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Prepare Data Column
            GridViewColumn gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, double.NaN);
            // Inserting at index 0 and then 1 fixes the column order as Code, then Name.
            gridView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Lorrania.Client.Setup.Setup.AddListViewTextColumn(ColumnMode.Text, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, gridViewColumn);

            // Set Gridview to listview
            this.itemNumberListListView.View = gridView;
        }

        /// <summary>
        /// Create new data
        /// </summary>
        protected override void CreateData()
        {
            // Replaces WorkingData with an empty record; the bindings set up in SetBinding then
            // edit this object.
            ItemNumber = new ItemNumber();
        }

        /// <summary>
        /// Set binding
        /// </summary>
        protected override void SetBinding()
        {
            // Bindings built from a bare path have no explicit source, so they resolve against the
            // control's inherited DataContext.
            this.codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            // The name field is a composite control; the binding goes on its inner TextBox.
            this.nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "Name");
        }

        /// <summary>
        /// Set controls status
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Check if authorized
            if (MaintenancePermission.AccessPrivilege == null || !(bool)MaintenancePermission.AccessPrivilege)
            {
                // Close window
                CloseWindow();
                // Returning stops the input-enable logic below from running once the window is
                // closing.
                return;
            }
            
            // Set Input Status
            if (IsNew)
            {
                // A null AddPrivilege counts as false, so the field is disabled, for example when
                // the permission was never loaded.
                this.codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool)MaintenancePermission.AddPrivilege;
                this.nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool)MaintenancePermission.AddPrivilege;
            }
            else
            {
                // Existing records are gated by ModifyPrivilege instead of AddPrivilege.
                this.codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool)MaintenancePermission.ModifyPrivilege;
                this.nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool)MaintenancePermission.ModifyPrivilege;
            }
        }

        /// <summary>
        /// Set main buttons
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // New record: New and Delete stay off, and Save and Reset need both IsEdit and
            // AddPrivilege. Existing record: New needs AddPrivilege, Save and Reset need IsEdit
            // and ModifyPrivilege, and Delete needs only DeletePrivilege, whatever IsEdit is.
            if (IsNew)
            {
                // New button always disabled
                this.newButton.IsEnabled = false;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool)MaintenancePermission.AddPrivilege;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool)MaintenancePermission.AddPrivilege;
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = MaintenancePermission.AddPrivilege != null && (bool)MaintenancePermission.AddPrivilege;

                if (!IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool)MaintenancePermission.ModifyPrivilege;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege != null && (bool)MaintenancePermission.ModifyPrivilege;
                }

                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege != null && (bool)MaintenancePermission.DeletePrivilege;
            }
        }

        /// <summary>
        /// Setup controls for create new
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Puts the cursor in the code field first, before the base class sets up the new
            // record.
            this.codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Validate Save Data
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Only Name is checked. The control's text is trimmed, so a value such as three spaces
            // is rejected. A blank Code passes this check.
            if (this.nameTextBox.TextBox.Text.Trim() == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                this.nameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get data from exist data
        /// </summary>
        /// <param name="existData"></param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            ItemNumber itemNumber = existData as ItemNumber;
            if (itemNumber != null && _itemNumberManager != null)
            {
                // Reloads the record by Id from the manager, so editing starts from the stored
                // values rather than the list row. The result stays null when existData is not an
                // ItemNumber or the manager is missing.
                data = _itemNumberManager.FindById(itemNumber.Id);
            }

            return data;
        }

        /// <summary>
        /// Setup controls for open exist data
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // With no record or no manager, nothing is saved and the method still returns true.
            if (ItemNumber != null && _itemNumberManager != null)
            {
                // Set is processing
                IsProcessing = true;

                try
                {
                    // Save data to database
                    _itemNumberManager.Save(ItemNumber);

                    // Refresh Cached Data
                    CachedData.LoadItemNumberList();

                    // IsEdit is cleared only after a successful save. On failure it keeps its
                    // value, and the edit buttons stay in their editing state.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The dialog text includes the full exception string. IsProcessing is reset
                    // before returning false, so the screen does not stay marked as processing.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                // Reset is processing
                IsProcessing = false;

                // Refresh Cached Data
                CachedData.LoadItemNumberList();
            }

            // Success is reported also when the guard above skipped the save.
            return true;
        }

        /// <summary>
        /// End save data
        /// </summary>
        protected override void EndSaveData()
        {
            // The cache is reloaded before the base class finishes the save, so anything the base
            // refreshes sees the new data.
            CachedData.LoadItemNumberList();

            base.EndSaveData();
        }

        /// <summary>
        /// Delete Data
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            // Same shape as SaveData: with no record or no manager, nothing is deleted and the
            // result is true.
            if (ItemNumber != null && _itemNumberManager != null)
            {
                // Set is Processing
                IsProcessing = true;

                try
                {
                    // Call Manager to Remove
                    _itemNumberManager.Delete(ItemNumber);

                    // Refresh Cached Data
                    CachedData.LoadItemNumberList();

                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // On failure the error text carries the exception, IsProcessing is cleared,
                    // and false is returned.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                // Reset is Processing
                IsProcessing = false;

                // Refresh Cached Data
                CachedData.LoadItemNumberList();
            }
            
            return true;
        }

        /// <summary>
        /// End delete data
        /// </summary>
        protected override void EndDeleteData()
        {
            // The cache is reloaded before the base class completes the delete, so the list no
            // longer shows the removed record.
            CachedData.LoadItemNumberList();

            base.EndDeleteData();
        }
        #endregion

        #region Report Function
        /// <summary>
        /// Create report
        /// </summary>
        /// <param name="reportDivision"></param>
        /// <returns></returns>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;

            // A missing division or report yields a null report.
            if (reportDivision != null && reportDivision.Report != null)
            {
                // Only report type code "009001" creates a report; any other code falls through to
                // default and returns null.
                switch (reportDivision.Report.ReportType.Code)
                {
                    case "009001":
                        report = new Lorrania.Maintenance.Report.Design.ItemNumberReport();
                        break;

                    default:
                        break;
                }
            }

            return report;
        }

        /// <summary>
        /// Load report data
        /// </summary>
        /// <returns></returns>
        protected override object LoadReportData()
        {
            // The report uses the same cached list as the screen, so it reflects the last cache
            // reload rather than a fresh query.
            return CachedData.ItemNumberList;
        }
        #endregion
        #endregion
    }
}
