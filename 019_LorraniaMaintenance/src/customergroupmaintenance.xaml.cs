/*
 * Maintains customer groups, each with a code and a description, through overrides that the
 * LorraniaMaintenanceWindowUserControl base calls. Initialize gets the customer group manager and
 * registers the list view, and the list is filled from CachedData rather than from the manager.
 * The record being edited lives in the base's WorkingData, reached through the CustomerGroup
 * property, and is bound to two text boxes. Save and delete go through the manager, and then the
 * cached customer group list is reloaded. Nullable permission flags decide which inputs and
 * buttons are enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Controls;
using Lorrania.Resources;
using System.ComponentModel;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for CustomerGroupMaintenance.xaml
    /// </summary>
    public partial class CustomerGroupMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Set in Initialize. Every method that uses it checks it for null first and does nothing
        /// when it is missing.
        /// </summary>
        private ICustomerGroupManager _customerGroupManager;

        /// <summary>
        /// Typed view of the base's WorkingData. The getter yields null whenever WorkingData holds
        /// something other than a CustomerGroup.
        /// </summary>
        private CustomerGroup CustomerGroup
        {
            get { return this.WorkingData as CustomerGroup; }
            set { this.WorkingData = value; }
        }

        public CustomerGroupMaintenance()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            this._customerGroupManager = ManagerFactory.GetInstance().GetManager<ICustomerGroupManager>();

            //Execute the user control base initialize method
            this.MaintenanceModuleCode = "033";
            this.MaintenanceModulePermissionCode = "033001";

            // The module codes and the main list are assigned before base.Initialize, so they are
            // already in place when the base method runs.
            this.MainListControl = this.customerGroupListListView;

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // Skipped entirely, including base.LoadMainListControlData, until both the manager and
            // the list control are set.
            if (this._customerGroupManager != null && this.MainListControl != null)
            {
                this.IsProcessing = true;

                //Load the data from the cache
                GenericUtil<CustomerGroup>.LoadListViewCachedData(CachedData.CustomerGroupList, this.MainListControl as LorraniaListView);

                this.IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // Builds two columns: Code at index 0 and Description at index 1. Each has a
            // localized, centred header and left-aligned cells bound to the property of that name.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn GridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common","Code"), TextAlignment.Center,
                "Code", TextAlignment.Left, null, System.Double.NaN);
            gridView.Columns.Insert(0, GridViewColumn);

            GridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center,
                "Description", TextAlignment.Left, null, System.Double.NaN);
            gridView.Columns.Insert(1, GridViewColumn);

            // The sort is applied after the view is attached, so customer groups are listed by
            // Description in ascending order.
            this.customerGroupListListView.View = gridView;

            // Initialize the SortedView
            this.customerGroupListListView.Sort("Description", ListSortDirection.Ascending);
        }

        protected override void CreateData()
        {
            // Starts a new, empty record, which becomes the WorkingData that the bindings and
            // SaveData work on.
            CustomerGroup = new CustomerGroup();
        }

        protected override void SetBinding()
        {
            //Binding
            this.codeTextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");

            // The code box binds on the control itself and the description on its inner TextBox.
            // Both give only a path, so they resolve against the DataContext the controls inherit.
            this.descriptionTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
        }

        protected override void SetControlsStatus()
        {
            // A null or false AccessPrivilege closes the window instead of configuring it.
            // Otherwise a new record uses AddPrivilege and an existing one uses ModifyPrivilege,
            // with null counting as false; for example, a new record with AddPrivilege null gets
            // both boxes disabled.
            if (this.MaintenancePermission.AccessPrivilege == null || this.MaintenancePermission.AccessPrivilege.Value == false)
            {
                this.CloseWindow();
            }
            else
            {
                //If new data then
                if (this.IsNew == true)
                {
                    //Set the control enable or disable
                    this.codeTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value;

                    //Set the control enable or disable
                    this.descriptionTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value;
                }
                //If open exist data then
                else
                {
                    //Set the control enable or disable
                    this.codeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value;

                    //Set the control enable or disable
                    this.descriptionTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value;
                }
            }
        }

        /// <summary>
        /// Button states depend on whether the record is new and on IsEdit. A new record with
        /// IsEdit true and AddPrivilege true enables Save and Reset, while New and Delete stay off;
        /// an unedited existing record disables Save and Reset but sets New from AddPrivilege and
        /// Delete from DeletePrivilege.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            //If new data then
            if (this.IsNew == true)
            {
                //Set the buttons
                this.newButton.IsEnabled = false;

                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;

                }
                else
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value;
                    this.resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value;
                }

                this.deleteButton.IsEnabled = false;
            }
            //If exist data then
            else
            {
                //Set the buttons
                this.newButton.IsEnabled = this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value;

                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value;
                    this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value;
                }

                this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege != null && this.MaintenancePermission.DeletePrivilege.Value;
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            //Set the focus on the first input textbox for new data
            this.codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            CustomerGroup tenant = null;

            // Reloads the record from the manager by its Id instead of using the list item.
            // Returns null when existData is not a CustomerGroup or no manager is set.
            if (existData as CustomerGroup != null && this._customerGroupManager != null)
            {
                tenant = this._customerGroupManager.FindById(existData.Id);
            }

            return tenant;
        }

        protected override void SetupControlsForOpenExist()
        {
            //Set the focus on the first input textbox for exist data
            this.codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override bool SaveData()
        {
            // With no record or no manager, nothing is saved and the method still returns true.
            if (this.CustomerGroup != null && this._customerGroupManager != null)
            {
                this.IsProcessing = true;

                //Avoid save exception
                try
                {
                    this._customerGroupManager.Save(this.CustomerGroup);
                    // IsEdit is cleared only after a successful save, so the next
                    // SetMainButtonsStatus disables Save and Reset.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    // The processing flag is cleared here because the early return skips the reset
                    // after the try block. The exception text goes into the localized error
                    // message.
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the cached list before base.EndSaveData runs, so CachedData, which
        /// LoadMainListControlData reads, includes the saved record.
        /// </summary>
        protected override void EndSaveData()
        {
            //Refreash the cache
            CachedData.LoadCustomerGroupList();

            base.EndSaveData();
        }

        protected override bool ValidateSaveData()
        {
            // Only the description is required, and only an exactly empty string fails. The text
            // is not trimmed, so a value of spaces passes.
            if (this.descriptionTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.descriptionTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override bool DeleteData()
        {
            // Works like SaveData. With no record or no manager it returns true without deleting,
            // and a failed delete shows an error and returns false.
            if (this.CustomerGroup != null && this._customerGroupManager != null)
            {
                this.IsProcessing = true;

                //Avoid delete exception
                try
                {
                    this._customerGroupManager.Delete(this.CustomerGroup);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes CachedData after a delete, before base.EndDeleteData runs.
        /// </summary>
        protected override void EndDeleteData()
        {
            //Refreash the cache
            CachedData.LoadCustomerGroupList();

            base.EndDeleteData();
        }
    }
}
