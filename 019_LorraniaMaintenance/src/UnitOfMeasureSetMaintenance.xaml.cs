/*
 * Edits unit of measure set records in a WPF maintenance screen by overriding hooks of its base
 * maintenance class. Initialize gets the set manager and names the list view as the main list.
 * LoadControlsData fills the five unit combo boxes from the cached unit list, and
 * LoadMainListControlData fills the list view from the cached set list. The record being edited
 * lives in WorkingData, and SetBinding ties controls to its properties by path. Save and delete go
 * through the manager, then reload the cached set list; MaintenancePermission flags gate fields
 * and buttons.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;
using Lorrania.Services.Cache;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;


namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for UnitOfMeasureSetMaintenance.xaml
    /// </summary>
    public partial class UnitOfMeasureSetMaintenance
    {
        #region Attributes

        /// <summary>
        /// Assigned only in Initialize; until then it is null, and LoadMainListControlData,
        /// GetData, SaveData and DeleteData each check it and skip their work when it is null.
        /// </summary>
        private IUnitOfMeasureSetManager _unitOfMeasureSetManager;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the working data of the unit of measure set maintenance user control.
        /// </summary>
        /// <value>
        /// The working data of the unit of measure set maintenance user control.
        /// </value>
        private UnitOfMeasureSet UnitOfMeasureSet { get { return WorkingData as UnitOfMeasureSet; } set { WorkingData = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitOfMeasureSetMaintenance"/> class.
        /// </summary>
        public UnitOfMeasureSetMaintenance()
        {
            // Builds the controls declared in the XAML; the named combo boxes, text boxes and
            // buttons used below are null until this has run.
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the unit of measure set combo boxs data.
        /// </summary>
        private void LoadUnitOfMeasureSetComboBoxsData()
        {
            // IsProcessing is held true while the combos are loaded and set back to false at the
            // end.
            IsProcessing = true;

            // One call loads the same cached UnitOfMeasure list into all five combo boxes, so
            // base, inventory, purchase, shipping and quoting units offer identical choices.
            GenericUtil<UnitOfMeasure>.LoadComboBoxCachedData(CachedData.UnitOfMeasureList, baseUnitComboBox.ComboBox, inventoryUnitComboBox.ComboBox, purchaseUnitComboBox.ComboBox, shippingUnitComboBox.ComboBox, quotingUnitComboBox.ComboBox);

            // Each combo gets an ascending sort on Name over its items view and shows the Name
            // property instead of the object's ToString text; the same pair of lines repeats for
            // every combo.
            baseUnitComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            baseUnitComboBox.ComboBox.DisplayMemberPath = "Name";
            inventoryUnitComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            inventoryUnitComboBox.ComboBox.DisplayMemberPath = "Name";
            purchaseUnitComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            purchaseUnitComboBox.ComboBox.DisplayMemberPath = "Name";
            shippingUnitComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            shippingUnitComboBox.ComboBox.DisplayMemberPath = "Name";
            quotingUnitComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            quotingUnitComboBox.ComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The manager comes from the shared factory instance and is used later for FindById,
            // Save and Delete.
            _unitOfMeasureSetManager = ManagerFactory.GetInstance().GetManager<IUnitOfMeasureSetManager>();
            // The module and permission codes are set here, before the base call at the end of
            // this method.
            MaintenanceModuleCode = "019";
            MaintenanceModulePermissionCode = "019001";
            // LoadMainListControlData casts this to LorraniaListView before filling it, so it must
            // stay a LorraniaListView.
            MainListControl = unitOfMeasureSetListListView;

            base.Initialize();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // The combos are filled before the base call; CreateData and SetupControlsForCreateNew
            // read or set their selections, so they depend on the items loaded here.
            LoadUnitOfMeasureSetComboBoxsData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Loads the main list control data.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // If the manager or main list is missing, nothing is loaded and the base method is not
            // called either.
            if (_unitOfMeasureSetManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // The rows come from the cached set list rather than from a manager query, so the
                // list shows only what the cache holds at load time.
                GenericUtil<UnitOfMeasureSet>.LoadListViewCachedData(CachedData.UnitOfMeasureSetList, MainListControl as LorraniaListView);

                IsProcessing = false;

                // The base method runs only inside the guard, after the rows are loaded.
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Setups the main list control.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Builds a two-column grid view with localized Code and Name headers, centered headers
            // and left-aligned cells.
            System.Windows.Controls.GridView gridView = new System.Windows.Controls.GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            System.Windows.Controls.GridViewColumn gridViewColumn;
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Code"), System.Windows.TextAlignment.Center, "Code", System.Windows.TextAlignment.Left, null, Double.NaN);
            // Inserting at index 0 and then 1 keeps Code as the first column and Name as the
            // second; users can still reorder them because AllowsColumnReorder is true.
            gridView.Columns.Insert(0, gridViewColumn);
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Name"), System.Windows.TextAlignment.Center, "Name", System.Windows.TextAlignment.Left, null, Double.NaN);
            gridView.Columns.Insert(1, gridViewColumn);
            
            unitOfMeasureSetListListView.View = gridView;

            // The list starts sorted by Name ascending, like the combo boxes.
            unitOfMeasureSetListListView.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Creates the data.
        /// </summary>
        protected override void CreateData()
        {
            // Assigning through the property stores the new set in WorkingData, so the bindings
            // and save logic work on this instance.
            UnitOfMeasureSet = new UnitOfMeasureSet();

            // Every conversion value starts at zero and every override flag at false, so a new set
            // never starts with null values.
            UnitOfMeasureSet.BaseUnitOfMeasureValue = 0.0M;
            UnitOfMeasureSet.PurchaseUnitOfMeasureOverride = false;
            UnitOfMeasureSet.PurchaseUnitOfMeasureValue = 0.0M;
            UnitOfMeasureSet.QuotingUnitOfMeasureOverride = false;
            UnitOfMeasureSet.QuotingUnitOfMeasureValue = 0.0M;
            UnitOfMeasureSet.ShippingUnitOfMeasureOverride = false;
            UnitOfMeasureSet.ShippingUnitOfMeasureValue = 0.0M;
            
            // The unit references are copied from the current combo selections; a combo with no
            // selection gives a null reference for that unit.
            UnitOfMeasureSet.BaseUnitOfMeasure = (UnitOfMeasure)baseUnitComboBox.ComboBox.SelectedItem;
            UnitOfMeasureSet.InventoryUnitOfMeasure = (UnitOfMeasure)inventoryUnitComboBox.ComboBox.SelectedItem;
            UnitOfMeasureSet.PurchaseUnitOfMeasure = (UnitOfMeasure)purchaseUnitComboBox.ComboBox.SelectedItem;
            UnitOfMeasureSet.QuotingUnitOfMeasure = (UnitOfMeasure)quotingUnitComboBox.ComboBox.SelectedItem;
            UnitOfMeasureSet.ShippingUnitOfMeasure = (UnitOfMeasure)shippingUnitComboBox.ComboBox.SelectedItem;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        protected override void SetBinding()
        {
            // Each binding uses only a property path, so it resolves against the control's data
            // context rather than a source given here.
            codeTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Code");
            nameTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Name");
            // The combo paths pair base, inventory, purchase, quoting and shipping with
            // UnitOfMeasure, UnitOfMeasure1, UnitOfMeasure2, UnitOfMeasure3 and UnitOfMeasure4 in
            // that order; changing a path breaks that pairing.
            baseUnitComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "UnitOfMeasure");
            inventoryUnitComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "UnitOfMeasure1");
            purchaseUnitComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "UnitOfMeasure2");
            quotingUnitComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "UnitOfMeasure3");
            shippingUnitComboBox.ComboBox.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, "UnitOfMeasure4");
            // Only the base, purchase, shipping and quoting values are bound, and only purchase,
            // shipping and quoting have override check boxes; inventory has a unit combo alone.
            baseValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BaseUnitOfMeasureValue");
            purchaseValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PurchaseUnitOfMeasureValue");
            purchaseOverrideCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "PurchaseUnitOfMeasureOverride");
            shippingValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ShippingUnitOfMeasureValue");
            shippingOverrideCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "ShippingUnitOfMeasureOverride");
            quotingValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuotingUnitOfMeasureValue");
            quotingOverrideCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "QuotingUnitOfMeasureOverride");
        }

        /// <summary>
        /// Setups the controls for create new.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Selects the first unit in every combo while IsProcessing is true, so a new set
            // starts with the first name in sorted order.
            IsProcessing = true;
            baseUnitComboBox.ComboBox.SelectedIndex = 0;
            inventoryUnitComboBox.ComboBox.SelectedIndex = 0;
            purchaseUnitComboBox.ComboBox.SelectedIndex = 0;
            quotingUnitComboBox.ComboBox.SelectedIndex = 0;
            shippingUnitComboBox.ComboBox.SelectedIndex = 0;
            IsProcessing = false;

            // Focus goes to the code field, the first one ValidateSaveData checks.
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Sets the controls status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // AccessPrivilege is a nullable flag, and null counts as no access just as false does;
            // the window is closed and no control state is set.
            if (MaintenancePermission.AccessPrivilege == null || MaintenancePermission.AccessPrivilege == false)
            {
                CloseWindow();
                return;
            }

            // A new record is gated by the Add privilege and an existing one by Modify; comparing
            // with true treats a null privilege as denied. Only the code and name fields change
            // here.
            if (IsNew)
            {
                codeTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                nameTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                codeTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                nameTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            }
        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Example: an existing record with IsEdit false, Add true and Delete null enables New
            // and disables Save, Reset and Delete.
            if (IsNew)
            {
                // New stays disabled while a new record is being entered, and Delete is disabled
                // below because nothing has been stored yet.
                newButton.IsEnabled = false;

                // Save and Reset are enabled only while IsEdit is true, and then only with the
                // privilege that fits the record's state.
                if (IsEdit)
                {
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                
                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                if (IsEdit)
                {
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
            }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData">The exist data.</param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Returns null when existData is not a UnitOfMeasureSet or the manager is missing;
            // otherwise it returns what FindById gives for that Id, not the passed instance.
            BusinessEntityBase retVal = null;
            UnitOfMeasureSet existUnitOfMeasureSet = existData as UnitOfMeasureSet;

            if (existUnitOfMeasureSet != null && _unitOfMeasureSetManager != null)
            {
                retVal = _unitOfMeasureSetManager.FindById(existUnitOfMeasureSet.Id);
            }

            return retVal;
        }

        /// <summary>
        /// Setups the controls for open exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Focus moves to the code field before the base method runs.
            codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Corrects the save data.
        /// </summary>
        protected override void CorrectSaveData()
        {
            IsProcessing = true;

            // GetValueOrDefault treats an unchecked or indeterminate box as false. Example:
            // purchase override checked with an empty value stores 0.0; override unchecked with an
            // empty value leaves it null.
            if (purchaseOverrideCheckBox.IsChecked.GetValueOrDefault() == true && 
                UnitOfMeasureSet.PurchaseUnitOfMeasureValue == null)
                UnitOfMeasureSet.PurchaseUnitOfMeasureValue = 0.0M;

            if (quotingOverrideCheckBox.IsChecked.GetValueOrDefault() == true &&
                UnitOfMeasureSet.QuotingUnitOfMeasureValue == null)
                UnitOfMeasureSet.QuotingUnitOfMeasureValue = 0.0M;

            if (shippingOverrideCheckBox.IsChecked.GetValueOrDefault() == true &&
                UnitOfMeasureSet.ShippingUnitOfMeasureValue == null)
                UnitOfMeasureSet.ShippingUnitOfMeasureValue = 0.0M;
            
            IsProcessing = false;
        }

        /// <summary>
        /// Validates the save data.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            // Trim makes a whitespace-only entry count as blank. Code is checked before name, so
            // only the first failure is shown, and focus moves to that field.
            if (codeTextBox.TextBox.Text.Trim() == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();
                return false;
            }

            if (nameTextBox.TextBox.Text.Trim() == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            // With no set or no manager this returns true without saving anything.
            if (UnitOfMeasureSet != null && _unitOfMeasureSetManager != null)
            {
                IsProcessing = true;

                try
                {
                    // IsEdit is cleared only after Save returns, so a failed save leaves the
                    // record in edit mode.
                    _unitOfMeasureSetManager.Save(UnitOfMeasureSet);

                    IsEdit = false;

                }
                catch (Exception exception)
                {
                    // The exception text is handed to GetGUIText with the message key;
                    // IsProcessing is reset before returning false so the screen does not stay in
                    // the processing state.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends the save data.
        /// </summary>
        protected override void EndSaveData()
        {
            // Reloads the cached set list that LoadMainListControlData reads, before the base
            // method runs.
            CachedData.LoadUnitOfMeasureSetList();

            base.EndSaveData();
        }

        /// <summary>
        /// Deletes the data.
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            // With no set or no manager this returns true without deleting anything.
            if (UnitOfMeasureSet != null && _unitOfMeasureSetManager != null)
            {
                IsProcessing = true;

                try
                {
                    // IsEdit is cleared only after Delete returns.
                    _unitOfMeasureSetManager.Delete(UnitOfMeasureSet);

                    IsEdit = false;
                }
                catch (Exception exception)
                {
                    // As in SaveData, the error message carries the exception text and
                    // IsProcessing is reset before returning false.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Ends the delete data.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Reloads the cached set list after a delete, just as EndSaveData does after a save.
            CachedData.LoadUnitOfMeasureSetList();

            base.EndDeleteData();
        }
        #endregion
    }
}
