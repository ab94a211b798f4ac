/*
 * Lists commodities from the client cache and lets the user create, edit, save, delete and
 * bulk-update one commodity at a time. The current record lives in the inherited WorkingData slot,
 * reached through the Commodity property, and the form fields bind to it by property name.
 * Initialize must run first: it sets the manager and the list control, and the load, fetch, save,
 * delete and update paths each check for null before doing anything. After a successful save or
 * delete, the commodity cache is reloaded, because the main list is filled from that cache.
 * Control and button states come from the IsNew and IsEdit flags and the nullable privileges,
 * where null counts as denied.
 */
#region Namespaces
using System;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
#endregion

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for CommodityMaintenance
    /// </summary>
    public partial class CommodityMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Fields
        /// <summary>
        /// Service used to fetch, save, delete and bulk-update commodities. It stays null until
        /// Initialize runs, and each path that uses it skips its work while it is null.
        /// </summary>
        private ICommodityManager _commodityManager;
        #endregion

        #region Properties
        /// <summary>
        /// Typed view of the inherited WorkingData.
        /// </summary>
        private Commodity Commodity
        {
            get
            {
                // Yields null when WorkingData is null or holds something other than a Commodity,
                // which is why SaveData, DeleteData and UpdateData test it before use.
                return WorkingData as Commodity;
            }

            set
            {
                // Assigning here replaces the shared working record, as CreateData does for a new
                // entry.
                WorkingData = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Interaction logic for CommodityMaintenance
        /// </summary>
        public CommodityMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Inherited Methods
        /// <summary>
        /// Sets the manager, module and permission codes and the main list control before calling
        /// base.Initialize, so they are already in place when the inherited initialization runs.
        /// </summary>
        public override void Initialize()
        {
            // Setup manager
            _commodityManager = ManagerFactory.GetInstance().GetManager<ICommodityManager>();

            // Setup maintenance data
            MaintenanceModuleCode = "038";
            MaintenanceModulePermissionCode = "038001";
            // LoadMainListControlData later casts this control to LorraniaListView, so it must
            // stay that type or the cast yields null.
            MainListControl = this.commodityListListView;

            // Continue initializing
            base.Initialize();
        }

        #region LoadMainListControlData Function
        /// <summary>
        /// Fills the main list from the already loaded CachedData.CommodityList rather than
        /// querying the manager. Until Initialize has set both the manager and the list control, it
        /// does nothing, not even the base load.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // Make sure the parameters are not empty
            if (_commodityManager != null && MainListControl != null)
            {
                // Process the loading
                IsProcessing = true;
                GenericUtil<Commodity>.LoadListViewCachedData(CachedData.CommodityList, MainListControl as LorraniaListView);
                IsProcessing = false;

                // Call the base load
                base.LoadMainListControlData();
            }
        }

        #endregion

        #region SetupMainListControl Functions
        /// <summary>
        /// Builds a new GridView on every call, with the columns Code, Description, Cost,
        /// cost-as-of date and last update. The fourth argument of each helper call matches the
        /// Commodity property names used in SetBinding.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Setup the listview GridView mode
            GridView listViewGridView = new GridView();
            listViewGridView.AllowsColumnReorder = true;
            listViewGridView.Columns.Clear();

            // Setup default listview GridView columns positions
            int listViewIndex = 0;

            // listViewIndex always points at the next free slot, so each Insert appends. To
            // reorder columns, move a whole three-line block.
            GridViewColumn listViewColumn;
            listViewColumn = Setup.AddListViewTextColumn(ColumnMode.Default,LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(listViewIndex, listViewColumn);
            listViewIndex++;

            listViewColumn = Setup.AddListViewTextColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(listViewIndex, listViewColumn);
            listViewIndex++;

            // Cost uses the currency column helper, the two dates use the date helper, and Code
            // and Description are plain text columns.
            listViewColumn = Setup.AddListViewStandardCurrencyColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Common", "Cost"), TextAlignment.Center, "Cost", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(listViewIndex, listViewColumn);
            listViewIndex++;

            // Unlike the other headers, this one is read from the CommodityMaintenance text
            // section rather than Common.
            listViewColumn = Setup.AddListViewDateColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("CommodityMaintenance", "CostAsOfDate"), TextAlignment.Center, "CostAsOfDate", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(listViewIndex, listViewColumn);
            listViewIndex++;

            // The header key is LastUpdateDate, but the data name is LastUpdate, which matches the
            // property bound in SetBinding.
            listViewColumn = Setup.AddListViewDateColumn(ColumnMode.Default, LorraniaGUILanguage.GetGUIText("Common", "LastUpdateDate"), TextAlignment.Center, "LastUpdate", TextAlignment.Left, null);
            listViewGridView.Columns.Insert(listViewIndex, listViewColumn);
            listViewIndex++;

            // Set listview gridviewmode
            commodityListListView.View = listViewGridView;
        }

        #endregion

        #region CreateData Function
        /// <summary>
        /// Replaces the working data with a new Commodity. Cost and percentage start at zero, and
        /// both dates start at today's date at midnight, from DateTime.Today. Code and Description
        /// are not set here and are left for the user to fill in.
        /// </summary>
        protected override void CreateData()
        {
            // Setup new data
            Commodity = new Commodity();
            Commodity.Cost = 0;
            Commodity.CostAsOfDate = DateTime.Today;
            Commodity.Percentage = 0;
            Commodity.LastUpdate = DateTime.Today;
        }

        #endregion

        #region SetBinding Functions
        /// <summary>
        /// The bindings give only a path, so they resolve against each control's DataContext. Each
        /// path string must match a Commodity property name exactly, because WPF does not throw on
        /// a mismatched path; it only logs a binding error and the control stays empty.
        /// </summary>
        protected override void SetBinding()
        {
            // Set the control datacontext to the working data, after that we need to setup the control binding to make the control auto refresh itself after datacontext changed
            codeTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");
            descriptionTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
            // Cost and Percentage bind to the decimal text box Value property and the two dates to
            // the date picker Value property, not to Text.
            costTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Cost");
            costAsOfDateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "CostAsOfDate");
            percentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Percentage");
            lastUpdateDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "LastUpdate");
        }

        #endregion

        #region SetControlsStatus Function
        /// <summary>
        /// Closes the window when AccessPrivilege is false or null. Otherwise each of the six
        /// editors is enabled from AddPrivilege for a new record or ModifyPrivilege for an existing
        /// one, with null treated as false.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Checking the privileges
            if (MaintenancePermission.AccessPrivilege == false || MaintenancePermission.AccessPrivilege == null)
            {
                // The return keeps any control state from being set after the window is closed.
                CloseWindow();
                return;
            }
            else
            {
                // Example: IsNew is true and AddPrivilege is null. Since null ?? false gives
                // false, all six editors are disabled.
                if (IsNew == true)
                {
                    // Setup the controls
                    codeTextBox.TextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    costTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    costAsOfDateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    percentageTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    lastUpdateDatePicker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                }
                else
                {
                    // Setup the controls
                    codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    costTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    costAsOfDateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    percentageTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    lastUpdateDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                }
            }
        }

        #endregion

        #region SetMainButtonsStatus Function
        /// <summary>
        /// A new record cannot be deleted or bulk-updated, and while it is open the New button is
        /// off. Save and Reset need pending edits plus the add right for a new record or the modify
        /// right for an existing one. Example: an existing record, IsEdit false, ModifyPrivilege
        /// true and AddPrivilege null give New off, Save and Reset off, Update on, and Delete
        /// following DeletePrivilege.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {

            // Setup the window buttons status
            if (IsNew == true)
            {
                // Change the new button to disabled
                newButton.IsEnabled = false;

                // With no pending edits there is nothing to save or reset.
                if (IsEdit == false)
                {
                    // Setup the buttons status
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    // Setup the buttons status
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                }

                deleteButton.IsEnabled = false;
                updateButton.IsEnabled = false;
            }
            else
            {
                // Setup the buttons status
                newButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;

                // Update is offered only when there are no pending edits; once edits are pending
                // it switches off and Save and Reset take over.
                if (IsEdit == false)
                {
                    // Setup the buttons status
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                    updateButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                }
                else
                {
                    // Setup the buttons status
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    updateButton.IsEnabled = false;
                }

                // Delete depends only on DeletePrivilege, whether or not edits are pending.
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege ?? false;
            }
        }

        #endregion

        #region SetupControlsForCreateNew Function
        /// <summary>
        /// Puts keyboard focus on the code field before the inherited create-new setup runs.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Focusing the control
            codeTextBox.Focus();

            // Calling the base method
            base.SetupControlsForCreateNew();
        }

        #endregion

        #region ValidateSaveData Function
        /// <summary>
        /// Checks the code first, then the description, and rejects a value that is blank after
        /// trimming. On failure it shows a warning, focuses that field and returns false, so each
        /// attempt shows at most one warning. Example: a code of three spaces trims to empty and
        /// fails.
        /// </summary>
        protected override Boolean ValidateSaveData()
        {
            // Stays false and is returned on both failure paths; success returns true directly.
            Boolean isValidated = false;

            // Checking the code
            if (codeTextBox.TextBox.Text.Trim() == String.Empty)
            {
                // Blank code
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();

                return isValidated;
            }

            // Checking the description
            if (descriptionTextBox.TextBox.Text.Trim() == String.Empty)
            {
                // Blank description
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();

                return isValidated;
            }

            return true;
        }

        #endregion

        #region GetData Function
        /// <summary>
        /// Reloads a fresh copy of the given record from the manager by its Id. Returns null when
        /// the argument is null or not a Commodity, or when the manager is not yet set.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase tempData = null;

            // Cast to correct data type
            Commodity tempCommodity = existData as Commodity;

            if (tempCommodity != null && _commodityManager != null)
            {
                // Looking for the new data (refreshing)
                tempData = _commodityManager.FindById(tempCommodity.Id);
            }

            // Return data
            return tempData;
        }

        #endregion

        #region SetupControlsForOpenExist Function
        /// <summary>
        /// Puts focus on the code field before the inherited open-existing setup runs.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Focusing the control
            codeTextBox.Focus();

            // Calling the base method
            base.SetupControlsForOpenExist();
        }

        #endregion

        #region SaveData Function
        /// <summary>
        /// Saves through the manager and clears IsEdit on success. On an exception it shows the
        /// error text, lowers IsProcessing and returns false. When Commodity or the manager is
        /// null, no save is attempted and the result is still true.
        /// </summary>
        protected override Boolean SaveData()
        {
            if (Commodity != null && _commodityManager != null)
            {
                // Save the data
                IsProcessing = true;

                try
                {
                    _commodityManager.Save(Commodity);
                    // Reached only if Save did not throw, so a failed save leaves the edits
                    // pending.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    // Lowered here because the early return skips the reset after the try block.
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            // Return
            return true;
        }

        #endregion

        #region EndSaveData Function
        /// <summary>
        /// Reloads the commodity cache before the inherited end-of-save step, so later fills of the
        /// main list from CachedData.CommodityList include the saved values.
        /// </summary>
        protected override void EndSaveData()
        {
            // Load cache data
            CachedData.LoadCommodityList();

            // Call the base method
            base.EndSaveData();
        }

        #endregion

        #region DeleteData Function
        /// <summary>
        /// Follows the same steps as SaveData: delete through the manager, clear IsEdit on success,
        /// show an error and return false on an exception, and return true when there was nothing
        /// to delete.
        /// </summary>
        protected override Boolean DeleteData()
        {
            if (Commodity != null && _commodityManager != null)
            {
                // Delete the data
                IsProcessing = true;

                try
                {
                    _commodityManager.Delete(Commodity);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    // Needed for the same reason as in SaveData: the early return skips the reset
                    // after the try block.
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            // Return
            return true;
        }

        #endregion

        #region EndDeleteData Function
        /// <summary>
        /// Refreshes the commodity cache so the deleted record no longer appears in later list
        /// loads, then runs the inherited end-of-delete step.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Load cache data
            CachedData.LoadCommodityList();

            // Call the base method
            base.EndDeleteData();
        }

        #endregion

        #endregion

        #region Custom Methods

        #region Control Event Handler Functions
        /// <summary>
        /// Runs the cost and percentage update only after the user confirms.
        /// </summary>
        private void UpdateButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ConfirmUpdate() == true)
            {
                UpdateData();
            }
        }

        #endregion

        #region ConfirmUpdate Function
        /// <summary>
        /// Returns the result of the localized confirmation dialog; only true leads to the update.
        /// </summary>
        private Boolean ConfirmUpdate()
        {
            // Returning the message box display result
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("CommodityMaintenance", "UpdateConfirmationDialogMessage"));
        }

        #endregion

        #region UpdateData Function
        /// <summary>
        /// Applies the commodity's cost and percentage through the manager, passing whether the
        /// current division uses markup. It handles errors the same way SaveData does: IsEdit is
        /// cleared on success, an exception shows an error and returns false, and a missing
        /// commodity or manager still returns true.
        /// </summary>
        private Boolean UpdateData()
        {
            if (Commodity != null && _commodityManager != null)
            {
                // Update the data
                Boolean useMarkup = false;

                // useMarkup stays false when the division has no parameter record or its UseMarkup
                // is null; only an explicit true turns it on.
                if (UserContext.CurrentDivision.DivisionParameter != null)
                {
                    useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup ?? false;
                }

                IsProcessing = true;

                try
                {
                    // Reuses the save-failure message when this call throws.
                    _commodityManager.UpdateItemCommodityCostAndPercentage(Commodity, useMarkup);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            // Return
            return true;
        }

        #endregion

        #endregion
        #endregion
    }
}
