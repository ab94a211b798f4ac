/*
 * Manages fixed asset records on screen by overriding the hooks of a shared maintenance window
 * base class: it loads the asset list and a department picker, builds the list columns, binds the
 * detail controls to asset properties, and sets control and button availability from the user's
 * permissions. Department and work center pickers are chained, so choosing a department refills
 * the work center list from cached data filtered to that department. The IsProcessing flag is
 * shared between the loaders and the selection handler, so programmatic refills do not trigger a
 * cascade. Saving and deleting go through the fixed asset manager, and either reports failure with
 * an error dialog and a false result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.ComponentModel;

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

namespace Lorrania.PreventiveMaintenance
{
    /// <summary>
    /// User control for fixed asset maintenance.
    /// </summary>
    public partial class FixedAssetMaintenance : LorraniaMaintenanceWindowUserControl
    {
		#region Private Properties
		

        #endregion
        #region Private Services

        /// <summary>
        /// The fixed asset manager.
        /// </summary>
        private IFixedAssetManager _fixedAssetManager = null;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the fixed asset.
        /// </summary>
        private FixedAsset FixedAsset
        {
            get
            {
                // The `as` cast yields null whenever WorkingData is unset or holds another entity
                // type, and SaveData and DeleteData rely on that null to skip the manager call.
                return WorkingData as FixedAsset;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedAssetMaintenance"/> class.
        /// </summary>
        public FixedAssetMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Functions

		/// <summary>
		/// Initializes this instance.
		/// </summary>
        public override void Initialize()
        {
			// The manager and module settings are assigned before base.Initialize() so they are
			// already in place when the base initialization runs; LoadMainListControlData and
			// GetData silently do nothing while the manager field is still null.
			_fixedAssetManager = ManagerFactory.GetInstance().GetManager<IFixedAssetManager>();
            MaintenanceModuleCode = "810";
            MaintenanceModulePermissionCode = "810001";
			MainListControl = fixedAssetListView;
			base.Initialize();
        }

        #endregion

        #region Protected Functions

		/// <summary>
		/// Loads the controls data.
		/// </summary>
		protected override void LoadControlsData()
        {
            // The department items are loaded before the base loading step, so the picker already
            // holds its data when base.LoadControlsData runs.
            LoadDepartmentComboBoxData();
            base.LoadControlsData();
        }

        /// <summary>
		/// Loads the department combo box data.
		/// </summary>
		private void LoadDepartmentComboBoxData()
        {
            // Raising IsProcessing makes DepartmentComboBox_SelectionChanged return early while
            // the items are replaced, so refilling the list cannot trigger a work center reload.
            IsProcessing = true;
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, departmentComboBox.ComboBox);
            // The sort is applied to the combo box's items view by Department.Name, so the display
            // order does not depend on the order of the cached list.
            departmentComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            departmentComboBox.ComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// Keeps the work center picker in step with the chosen department; it reacts only to
        /// user-driven changes, not to refills made while IsProcessing is set.
        /// </summary>
        private void DepartmentComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            // A null selection (cleared, or an item that is not a Department) empties the work
            // center picker instead of leaving work centers from a previous department visible.
            Department department = departmentComboBox.ComboBox.SelectedItem as Department;
            if (department != null)
                LoadWorkCenterComboBox(department.Id);
            else
            {
                // IsProcessing is raised around the clear so any handler guarded by the same flag
                // ignores the change.
                IsProcessing = true;
                workCenterComboBox.ComboBox.ItemsSource = null;
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Rebuilds the work center items from the cached division list, not from a service call,
        /// so it reflects only what the cache holds.
        /// </summary>
        private void LoadWorkCenterComboBox(Int32 departmentID)
        {
            IsProcessing = true;
            // Only work centers whose DepartmentFK equals the given id are kept; for example,
            // departmentID 5 keeps entries with DepartmentFK 5, and a department with no matches
            // yields an empty picker rather than null.
            List<WorkCenter> workCenterList = CachedData.WorkCenterFromCurrentDivisionList.Where(wc => wc.DepartmentFK == departmentID).ToList();
            workCenterComboBox.ComboBox.ItemsSource = new ObservableCollection<WorkCenter>(workCenterList);
            workCenterComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            workCenterComboBox.DisplayMemberPath = "Description";
            IsProcessing = false;
        }

        /// <summary>
        /// Loads the main list control data.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // If the manager was never obtained, the list keeps its current items but the base
            // step still runs.
            if (_fixedAssetManager != null)
            {
                List<FixedAsset> fixedAssetList = _fixedAssetManager.FindAll();
                ObservableCollection<FixedAsset> setFixedAssetList = null;
                // A null result from FindAll is turned into an empty collection, so the list view
                // always gets a non-null source and shows no rows rather than failing.
                if (fixedAssetList != null)
                {
                    setFixedAssetList = new ObservableCollection<FixedAsset>(fixedAssetList);
                }
                else
                {
                    setFixedAssetList = new ObservableCollection<FixedAsset>();
                }

                this.fixedAssetListView.ItemsSource = setFixedAssetList;
            }
            base.LoadMainListControlData();
        }

		/// <summary>
		/// Setups the main list control.
		/// </summary>
		protected override void SetupMainListControl()
        {
            // A fresh GridView is built on each call, so repeated setup replaces the columns
            // rather than adding to them.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // colIndex runs 0, 1, 2, so each Insert places its column after the previous one; the
            // order is Description, service start date, full depreciation date.
            Int32 colIndex = 0;
            GridViewColumn gridViewColumn;

            // Headers come from the language resource by section and key, while the binding path
            // must match a FixedAsset property name exactly.
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Width, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center,
                "Description", TextAlignment.Left, null);
            gridView.Columns.Insert(colIndex, gridViewColumn); colIndex++;

            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.Width, LorraniaGUILanguage.GetGUIText("FixedAssetMaintenance", "ServiceStartDateLabel"), TextAlignment.Center,
                "ServiceStartDate", TextAlignment.Center, null);
            gridView.Columns.Insert(colIndex, gridViewColumn); colIndex++;

            gridViewColumn = Setup.AddListViewDateColumn(ColumnMode.Width, LorraniaGUILanguage.GetGUIText("FixedAssetMaintenance", "FullDepreciatedDateLabel"), TextAlignment.Center,
                "FullDepreciatedDate", TextAlignment.Center, null);
            gridView.Columns.Insert(colIndex, gridViewColumn); colIndex++;
            
            // The list is sorted ascending by Description before the view is attached.
            this.fixedAssetListView.Sort("Description", ListSortDirection.Ascending);
            this.fixedAssetListView.View = gridView;
        }

        /// <summary>
        /// Creates the data.
        /// </summary>
        protected override void CreateData()
        {
            // A new empty asset becomes WorkingData; the bindings and the FixedAsset accessor read
            // it from there.
            FixedAsset = new FixedAsset();
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        protected override void SetBinding()
        {
            // Each path is a property name resolved against the control's data context; a
            // misspelled name does not throw but leaves that control unbound. The twelve controls
            // bound here are the same twelve enabled or disabled in SetControlsStatus.
            additionalCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "AdditionalCost");
            departmentComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "Department");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            economicLifeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EconomicLife");
            fullDepreciatedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FullDepreciatedDate");
            monthlyDepreciationTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MonthlyDepreciation");
            monthsOfDepreciationTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MonthsOfDepreciation");
            purchasePriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PurchasePrice");
            repairCostTotalTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RepairCostTotal");
            residualValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ResidualValue");
            serviceStartDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ServiceStartDate");
            workCenterComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "WorkCenter");
        }

        /// <summary>
        /// Sets the controls status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            // Privileges are nullable, and `?? false` treats an unset privilege as denied; without
            // access the window is closed and no controls are touched.
            if (!(MaintenancePermission.AccessPrivilege ?? false))
            {
                CloseWindow();
                return;
            }

            // New records are governed by the add privilege and existing ones by the modify
            // privilege, so a user who may add but not modify gets a read-only form when opening
            // an existing asset.
            if (IsNew)
            {
                additionalCostTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                departmentComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                economicLifeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                fullDepreciatedDatePicker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                monthlyDepreciationTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                monthsOfDepreciationTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                purchasePriceTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                repairCostTotalTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                residualValueTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                serviceStartDatePicker.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                workCenterComboBox.ComboBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
            }
            else
            {
                additionalCostTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                departmentComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                economicLifeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                fullDepreciatedDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                monthlyDepreciationTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                monthsOfDepreciationTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                purchasePriceTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                repairCostTotalTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                residualValueTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                serviceStartDatePicker.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                workCenterComboBox.ComboBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
            }
        }

        /// <summary>
        /// Sets the main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // For a new record, New and Delete stay disabled, and Save and Reset turn on only
            // after an edit and only with the add privilege. For an existing record, New needs
            // add, Save and Reset need an edit plus modify, and Delete needs the delete privilege.
            if (IsNew)
            {
                newButton.IsEnabled = false;
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else{
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                }
                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                }
                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege ?? false;
            }
        }

        /// <summary>
        /// Setups the controls for create new.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Validates the save data.
        /// </summary>
        /// <returns>validate result</returns>
        protected override Boolean ValidateSaveData()
        {
            // Returns true unconditionally, so no field-level check here stands between the user
            // and SaveData.
            return true;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData"></param>
        /// <returns>BusinessEntityBase</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // The record is reloaded from the manager by Id rather than reused as passed in; the
            // result is null when the argument is not a FixedAsset or no manager is available.
            BusinessEntityBase workingData = null;
            FixedAsset p = existData as FixedAsset;
            if (p != null && _fixedAssetManager != null)
            {
                workingData = _fixedAssetManager.FindById(p.Id);
            }
            return workingData;
        }

        /// <summary>
        /// Setups the controls for open exist.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <returns>save result</returns>
        protected override Boolean SaveData()
        {
            // With no asset or no manager, nothing is sent and the method still returns true.
            if (FixedAsset != null && _fixedAssetManager != null)
            {
                IsProcessing = true;
                try
                {
                    _fixedAssetManager.Save(FixedAsset);
                    // IsEdit is cleared only after Save returns without throwing, so after a
                    // failed save the form still counts as edited and Save and Reset stay
                    // available.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text is passed as the message argument; IsProcessing is
                    // reset on this path too before returning false.
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new String[] { ex.ToString() }));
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
            base.EndSaveData();
        }

        /// <summary>
        /// Deletes the data.
        /// </summary>
        /// <returns>delete result</returns>
        protected override Boolean DeleteData()
        {
            // Mirrors SaveData: with no asset or no manager the delete is skipped and true is
            // returned, and an exception shows an error dialog and returns false.
            if (FixedAsset != null && _fixedAssetManager != null)
            {
                IsProcessing = true;
                try
                {
                    _fixedAssetManager.Delete(FixedAsset);
                    // Clearing IsEdit after a successful delete stops SetMainButtonsStatus from
                    // offering Save or Reset for the removed record.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new String[] { ex.ToString() }));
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
            base.EndDeleteData();
        }

        #endregion
        #region EventHandlers
		/// <summary>
		/// The button handlers only forward to the base class actions New, Save and ResetData,
		/// which in turn reach the overridden hooks above.
		/// </summary>
		private void NewButton_Click(object sender, RoutedEventArgs e)
		{
			New();
		}

		private void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			Save();
		}

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            ResetData();
        }
        #endregion        
    }
}
