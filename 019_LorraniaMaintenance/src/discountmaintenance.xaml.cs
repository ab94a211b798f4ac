/*
 * Maintains discounts, each with a code, a description and a percentage, through overrides that
 * the LorraniaMaintenanceWindowUserControl base calls. Initialize gets the discount manager and
 * registers the list view, whose rows come from the cached discount list. The record being edited
 * sits in the base's WorkingData, exposed as Discount and bound to three input controls. A save
 * must pass ValidateSaveData, then goes through the manager and reloads the cache. A delete does
 * the same with no extra checks. Access, Add, Modify and Delete permissions enable or disable the
 * inputs and buttons.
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
    /// Interaction logic for DiscountMaintenance.xaml
    /// </summary>
    public partial class DiscountMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Set in Initialize. LoadMainListControlData, GetData, SaveData and DeleteData each check
        /// it for null and do nothing without it.
        /// </summary>
        private IDiscountManager _discountManager;

        public DiscountMaintenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts WorkingData, giving null whenever it holds something other than a Discount. The
        /// setter replaces the working record.
        /// </summary>
        private Discount Discount
        {
            get { return this.WorkingData as Discount; }
            set { this.WorkingData = value; }
        }

        #region Base Override Methods

        public override void Initialize()
        {
            this._discountManager = ManagerFactory.GetInstance().GetManager<IDiscountManager>();

            //Execute the user control base initialize method
            this.MaintenanceModuleCode = "027";
            this.MaintenanceModulePermissionCode = "027001";

            // Assigned before base.Initialize, so the module codes and the list control are in
            // place when the base method runs.
            this.MainListControl = this.discountListListView;

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // Without a manager or list control, nothing loads and base.LoadMainListControlData is
            // not called.
            if (this._discountManager != null && this.MainListControl != null)
            {
                this.IsProcessing = true;

                //Load the data from the cache
                GenericUtil<Discount>.LoadListViewCachedData(CachedData.DiscountList, this.MainListControl as LorraniaListView);

                this.IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            // Two columns, Code at index 0 and Description at index 1, with localized headers. The
            // percentage is bound in the form but has no column in the list.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn GridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center,
                "Code", TextAlignment.Left, null, System.Double.NaN);
            gridView.Columns.Insert(0, GridViewColumn);

            GridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center,
                "Description", TextAlignment.Left, null, System.Double.NaN);
            gridView.Columns.Insert(1, GridViewColumn);

            // Discounts are sorted ascending by Code, and the sort is applied after the view is
            // attached.
            this.discountListListView.View = gridView;

            // Initialize the SortedView
            this.discountListListView.Sort("Code", ListSortDirection.Ascending);
        }

        protected override void CreateData()
        {
            // A blank Discount becomes the working record for a new entry.
            Discount = new Discount();
        }

        protected override void SetBinding()
        {
            //Binding
            this.codeTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");

            this.descriptionTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");

            // The percentage binds through the decimal box's Value property to DiscountPercentage.
            // Code and description bind text on their inner TextBoxes.
            this.percentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DiscountPercentage");
        }

        protected override void SetControlsStatus()
        {
            // A null or false AccessPrivilege closes the window. Otherwise all three inputs follow
            // AddPrivilege for a new record and ModifyPrivilege for an existing one, with null
            // treated as false, so ModifyPrivilege null makes an opened discount read-only.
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

                    //Set the control enable or disable
                    this.percentageTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value;
                }
                //If open exist data then
                else
                {
                    //Set the control enable or disable
                    this.codeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value;

                    //Set the control enable or disable
                    this.descriptionTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value;

                    //Set the control enable or disable
                    this.percentageTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value;
                }
            }
        }

        /// <summary>
        /// With AddPrivilege true, a new record being edited enables Save and Reset and keeps New
        /// and Delete disabled. An existing record enables Delete from DeletePrivilege, and Save
        /// and Reset only while IsEdit is true and ModifyPrivilege allows it.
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

        #endregion Base Override Methods

        #region Validation Related Methods

        /// <summary>
        /// Checks run in the order code, description, percentage. The first failure shows its
        /// warning, moves focus to that control and returns false, so the later checks are skipped.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Text is trimmed first, so a code of three spaces becomes empty and fails here.
            if (this.codeTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                
                this.codeTextBox.Focus();
                
                return false;
            }

            if (this.descriptionTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                
                this.descriptionTextBox.Focus();
                
                return false;
            }

            // The percentage is checked through its displayed Text, not the bound Value.
            if (this.percentageTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "PercentageValidationDialogMessage"));
                
                this.percentageTextBox.Focus();
                
                return false;
            }

            return true;
        }

        #endregion Validation Related Methods

        #region Pull, Save, Delete Methods

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            Discount discount = null;

            // Reloads the discount from the manager by Id. Returns null when existData is not a
            // Discount or the manager is missing.
            if (existData as Discount != null && this._discountManager != null)
            {
                discount = this._discountManager.FindById(existData.Id);
            }

            return discount;
        }

        protected override void SetupControlsForOpenExist()
        {
            //Set the focus on the first input textbox for exist data
            this.codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override bool SaveData()
        {
            // With no working record or no manager, nothing is saved and true is returned.
            if (this.Discount != null && this._discountManager != null)
            {
                this.IsProcessing = true;

                // Avoid save exception
                try
                {
                    this._discountManager.Save(this.Discount);

                    // Reached only when Save did not throw. Clearing IsEdit makes
                    // SetMainButtonsStatus disable Save and Reset.
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                        "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    // Cleared here because returning false skips the reset after the try block.
                    // The exception text is shown inside the localized message.
                    this.IsProcessing = false;
                    return false;
                }

                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the cached discount list before base.EndSaveData, so CachedData, which the list
        /// is loaded from, holds the saved values.
        /// </summary>
        protected override void EndSaveData()
        {
            //Refreash the cache
            CachedData.LoadDiscountList();

            base.EndSaveData();
        }

        /// <summary>
        /// There are no preconditions for deletion: this always returns true, so any opened
        /// discount goes on to DeleteData.
        /// </summary>
        protected override bool ValidateDeleteData()
        {
            return true;
        }

        protected override bool DeleteData()
        {
            // Works like SaveData. No record or no manager returns true without deleting, and an
            // exception shows an error and returns false.
            if (this.Discount != null && this._discountManager != null)
            {
                this.IsProcessing = true;

                //Avoid delete exception
                try
                {
                    this._discountManager.Delete(this.Discount);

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
        /// Refreshes the cached discount list after a delete, before base.EndDeleteData runs.
        /// </summary>
        protected override void EndDeleteData()
        {
            //Refreash the cache
            CachedData.LoadDiscountList();

            base.EndDeleteData();
        }

        #endregion Pull, Save, Delete Methods
    }
}
