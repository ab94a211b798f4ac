/*
 * Maintenance screen for item packaging records, built on the maintenance base control. Initialize
 * gets the packaging manager and sets the module and permission codes and the main list before the
 * base setup runs. The list is filled from the shared cached packaging list, and the edit fields
 * are bound to properties of the working record. The permission flags decide which fields and
 * buttons are enabled. Save and delete go through the manager and, when they finish, reload the
 * packaging cache so the list can pick up the change.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ItemPackagingMaintenance.xaml
    /// </summary>
    public partial class ItemPackagingMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Members

        /// <summary>
        /// Service used for lookup, save and delete; most data methods do nothing when it is null.
        /// </summary>
        private IItemPackagingManager _itemPackagingManager = null;

        #endregion

        #region Data Properties

        /// <summary>
        /// Typed view of the base WorkingData; the getter yields null when the working record is
        /// not an ItemPackaging.
        /// </summary>
        ItemPackaging ItemPackaging
        {
            get
            {
                return WorkingData as ItemPackaging;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region Constructor

        public ItemPackagingMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public override void Initialize()
        {
            _itemPackagingManager = ManagerFactory.GetInstance().GetManager<IItemPackagingManager>();

            // These values and the main list are set before the closing base call, so they are
            // already assigned when the base initialization runs.
            MaintenanceModuleCode = "042";
            MaintenanceModulePermissionCode = "042001";
            MainListControl = packagingListListView;

            //NOTE:This statement need to be the last statement of this method
            base.Initialize();
        }

        #endregion

        #region Private Custom Methods

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        protected override void LoadMainListControlData()
        {
            // Nothing is loaded, and the base step is skipped, until Initialize has set both the
            // manager and the list.
            if (_itemPackagingManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // Rows come from the cached list, not from a manager query, so the list only shows
                // what the cache held when this runs.
                GenericUtil<ItemPackaging>.LoadListViewCachedData(CachedData.ItemPackagingList, MainListControl as LorraniaListView);

                IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            var gridView = new System.Windows.Controls.GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Each column has a localized header and binds to the property named in the fourth
            // argument; insert positions 0 to 2 give the order Code, Name, Description.
            var column = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null);
            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left, null);
            gridView.Columns.Insert(1, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null);
            gridView.Columns.Insert(2, column);

            packagingListListView.View = gridView;

            // Default order is by name, ascending.
            packagingListListView.Sort("Name", System.ComponentModel.ListSortDirection.Ascending);
        }

        protected override void CreateData()
        {
            // A new record starts with a price and a weight of zero, and all other fields keep
            // their defaults.
            ItemPackaging = new ItemPackaging();

            ItemPackaging.Price = 0;
            ItemPackaging.Weight = 0;
        }

        protected override void SetBinding()
        {
            // Bindings use only property paths, so they resolve against whatever data source the
            // controls inherit.
            codeTextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");
            descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
            lengthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "Length");
            // The name field is a composite control, so the binding goes on its inner TextBox.
            nameTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Name");
            packageHeadNameTextBox.SetBinding(LorraniaTextBox.TextProperty, "PackageHeadName");
            priceTextBox.SetBinding(LorraniaStandardCurrencyTextBox.TextProperty, "Price");
            weightTextBox.SetBinding(LorraniaWeightTextBox.TextProperty, "Weight");
            widthTextBox.SetBinding(LorraniaMeasureTextBox.ValueProperty, "Width");
        }

        protected override void SetupControlsForCreateNew()
        {
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetControlsStatus()
        {
            // A missing (null) access flag counts as false, so the window closes at once and no
            // other control state is set.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault(false))
            {
                CloseWindow();
                return;
            }

            // New records depend on the add right and existing ones on the modify right; a null
            // flag leaves the field disabled.
            if (IsNew)
            {
                codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                nameTextBox.TextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                weightTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                priceTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                packageHeadNameTextBox.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
            }
            else
            {
                codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                nameTextBox.TextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                weightTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                priceTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                packageHeadNameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // Example: an existing record, not edited, for a user with add and delete rights but
            // no modify right gives New on, Save and Reset off, Delete on. On a new record, New
            // and Delete stay off whatever the rights are.
            if (IsNew)
            {
                newButton.IsEnabled = false;

                // Save and Reset are only offered once there are pending edits.
                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();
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
                newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault();

                if (IsEdit)
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault();
                }
                else
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }

                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Reloads a fresh copy of the given record by its Id; returns null when the argument is
        /// not an ItemPackaging or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase tmpData = null;

            var wantedData = existData as ItemPackaging;

            if (wantedData != null && _itemPackagingManager != null)
            {
                tmpData = _itemPackagingManager.FindById(wantedData.Id);
            }

            return tmpData;
        }

        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override void CorrectSaveData()
        {
        }

        protected override bool ValidateSaveData()
        {
            // Only the name is checked: a blank or whitespace-only name shows a warning, moves
            // focus to the name field and stops the save.
            if (nameTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));

                nameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the manager call throws; if the record or the manager is null,
        /// nothing is saved but true is still returned.
        /// </summary>
        protected override bool SaveData()
        {
            if (ItemPackaging != null && _itemPackagingManager != null)
            {
                IsProcessing = true;
                try
                {
                    _itemPackagingManager.Save(ItemPackaging);

                    // Clearing the edit flag after a successful save is what turns Save and Reset
                    // back off in SetMainButtonsStatus.
                    IsEdit = false;
                }
                catch (Exception exp)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exp.ToString()));
                    // The reset after the try block is skipped on this path, so processing is
                    // cleared here before returning.
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // LoadMainListControlData reads from this cache, so reloading it here lets a later
            // list load show the saved record.
            CachedData.LoadItemPackagingList();

            base.EndSaveData();
        }

        protected override bool DeleteData()
        {
            if (ItemPackaging != null && _itemPackagingManager != null)
            {
                IsProcessing = true;
                try
                {
                    // Same pattern as SaveData: false only when the manager throws, true when
                    // there was nothing to delete.
                    _itemPackagingManager.Delete(ItemPackaging);

                    IsEdit = false;
                }
                catch (Exception exp)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exp.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // The cache is reloaded so a later list load no longer shows the deleted record.
            CachedData.LoadItemPackagingList();

            base.EndDeleteData();
        }

        #endregion
    }
}
