/*
 * Maintains lookup table type records, each with a code and a description, in a window that pairs
 * a list with an editor driven by the base maintenance control. The list is filled from the shared
 * CachedData.LookupTableTypeList rather than from the manager. For that reason EndSaveData and
 * EndDeleteData reload the cache after each change. The editor works on WorkingData through the
 * typed LookupTableType property; CreateData supplies a blank record, and GetData reloads an
 * existing one by Id. Which fields and buttons are enabled depends on MaintenancePermission,
 * together with the base IsNew and IsEdit flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Security;
using Lorrania.Client.Setup;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    public partial class LookupTableTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region "Fields"

        private ILookupTableTypeManager _lookupTableTypeManager;

        #endregion

        #region "Properties"

        /// <summary>
        /// Typed view of the base WorkingData. The getter returns null when WorkingData holds no
        /// LookupTableType.
        /// </summary>
        private LookupTableType LookupTableType
        {
            get { return WorkingData as LookupTableType; }
            set { WorkingData = value; }
        }

        #endregion

        #region "Construction"

        public LookupTableTypeMaintenance()
        {
            InitializeComponent();
        }
        #endregion

        #region "Initialize Routines"

        public override void Initialize()
        {
            _lookupTableTypeManager = ManagerFactory.GetInstance().GetManager<ILookupTableTypeManager>();

            // The module code, the permission code and the list control are set before
            // base.Initialize, so they are in place when the base code runs.
            MaintenanceModuleCode = "047";
            MaintenanceModulePermissionCode = "047001";
            MainListControl = lookupTableTypeListListView;

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // When the manager or the list control is missing, nothing is loaded and the base list
            // load is also skipped.
            if (_lookupTableTypeManager != null &&
                MainListControl != null)
            {
                IsProcessing = true;

                GenericUtil<LookupTableType>.LoadListViewCachedData(CachedData.LookupTableTypeList, MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            System.Windows.Controls.GridView gridView = new System.Windows.Controls.GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            // Headers are centred and cell text is left-aligned; Code is column 0 and Description
            // is column 1.
            var column = Setup.AddListViewTextColumn(ColumnMode.Auto, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left);

            gridView.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.Auto, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left);

            gridView.Columns.Insert(1, column);

            lookupTableTypeListListView.View = gridView;
        }

        protected override void CreateData()
        {
            // A new, empty record replaces the working data for a fresh entry.
            LookupTableType = new LookupTableType();
        }

        protected override void SetBinding()
        {
            // The bindings target the inner TextBox of each wrapper control, with the relative
            // paths Code and Description.
            codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
        }

        protected override void SetControlsStatus()
        {
            // Because of the parentheses, a null AccessPrivilege counts as true and the window
            // stays open; only an explicit false closes it.
            if (!(MaintenancePermission.AccessPrivilege ?? true))
            {
                CloseWindow();
                return;
            }

            // Editing the fields needs AddPrivilege for a new record and ModifyPrivilege for an
            // existing one; a null privilege disables them.
            if (IsNew)
            {
                codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
                descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege ?? false;
            }
            else
            {
                codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
                descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege ?? false;
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // For a new record, New and Delete are always off, and Save and Reset turn on only
            // once IsEdit is set and AddPrivilege is true. For an existing unedited record with
            // Add and Delete granted, New and Delete are on while Save and Reset stay off; after
            // an edit they follow ModifyPrivilege.
            if (IsNew)
            {
                newButton.IsEnabled = false;
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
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

        #endregion

        #region Controls Functions

        protected override void SetupControlsForCreateNew()
        {
            codeTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        #endregion

        #region "Save Data Functions"

        protected override bool ValidateSaveData()
        {
            string warningDialogTitle = LorraniaGUILanguage.GetGUIText("Common", "WarningDialogTitle");

            // Code is checked before Description, and text that is only whitespace counts as
            // blank. The first blank field shows a warning, takes focus and stops the save.
            if (codeTextBox.Text.Trim() == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();
                return false;
            }

            if (descriptionTextBox.Text.Trim() == String.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            var lookupTableTypeItem = existData as LookupTableType;

            if (lookupTableTypeItem != null &&
                _lookupTableTypeManager != null)
            {
                // Returns a fresh copy by Id, or null when existData is not a LookupTableType or
                // no manager is available.
                result = _lookupTableTypeManager.FindById(lookupTableTypeItem.Id);
            }

            return result;
        }

        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool SaveData()
        {
            if (LookupTableType != null &&
                _lookupTableTypeManager != null)
            {
                IsProcessing = true;

                // On failure the message includes the full exception text, IsEdit stays as it was
                // and false is returned. IsProcessing is cleared on both paths.
                try
                {
                    _lookupTableTypeManager.Save(LookupTableType);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // The list reads from this cache, so reloading it here lets the list show the saved
            // record.
            CachedData.LoadLookupTableTypeList();

            base.EndSaveData();
        }
        #endregion

        #region "Delete Data Functions"

        protected override bool DeleteData()
        {
            if (LookupTableType != null &&
            _lookupTableTypeManager != null)
            {
                IsProcessing = true;

                try
                {
                    // As in SaveData, a failure shows the exception text, leaves IsEdit unchanged
                    // and returns false.
                    _lookupTableTypeManager.Delete(LookupTableType);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // The cache is reloaded so the deleted type no longer appears in the list built from
            // it.
            CachedData.LoadLookupTableTypeList();

            base.EndDeleteData();
        }
        #endregion
    }
}
