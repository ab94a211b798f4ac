/*
 * Unit-of-measure maintenance screen built as overrides on LorraniaMaintenanceWindowUserControl: a
 * list filled from the client cache, a Code/Name edit form, and save and delete through
 * IUnitOfMeasureManager. The record being edited is held in the base class's WorkingData and
 * reached through the private UnitOfMeasure property. The manager fetched in Initialize is shared
 * by the load, fetch, save and delete overrides. After a save or delete, the cached list is
 * reloaded so the next list load shows the change. Permission flags decide which fields and
 * buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevComponents.WpfRibbon;
using DevComponents.WpfDock;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Controls.AdvControls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    public partial class UnitOfMeasureMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Attributes

        private IUnitOfMeasureManager _unitOfMeasureManager;

        #endregion

        #region Properties

        /// <summary>
        /// The as-cast yields null when WorkingData holds anything other than a UnitOfMeasure, and
        /// the save and delete overrides then skip their work.
        /// </summary>
        private UnitOfMeasure UnitOfMeasure
        {
            get { return WorkingData as UnitOfMeasure; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructors

        public UnitOfMeasureMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Control State

        public override void Initialize()
        {
            // The manager, module codes and MainListControl are all set before base.Initialize, so
            // they are in place when it runs.
            _unitOfMeasureManager = ManagerFactory.GetInstance().GetManager<IUnitOfMeasureManager>();

            MaintenanceModuleCode = "016";
            MaintenanceModulePermissionCode = "016001";

            MainListControl = unitOfMeasureListListView;

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // If the manager or the list control is null, nothing is loaded and the base load is
            // not called.
            if (_unitOfMeasureManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // Reads CachedData.UnitOfMeasureList rather than querying the manager, which is
                // why EndSaveData and EndDeleteData reload that cache.
                GenericUtil<UnitOfMeasure>.LoadListViewCachedData(CachedData.UnitOfMeasureList, MainListControl as LorraniaListView);

                IsProcessing = false;

                base.LoadMainListControlData();
            }
        }

        protected override void SetupMainListControl()
        {
            GridView mainListControlView = new GridView();
            mainListControlView.AllowsColumnReorder = true;
            mainListControlView.Columns.Clear();

            // Code goes in as column 0 and Name as column 1, which fixes their left-to-right
            // order; AllowsColumnReorder still lets the user drag them.
            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Auto, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left);
            mainListControlView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Auto, LorraniaGUILanguage.GetGUIText("Common", "Name"), TextAlignment.Center, "Name", TextAlignment.Left);
            mainListControlView.Columns.Insert(1, gridViewColumn);

            unitOfMeasureListListView.View = mainListControlView;

            unitOfMeasureListListView.Sort("Name", ListSortDirection.Ascending);
        }

        protected override void CreateData()
        {
            UnitOfMeasure = new UnitOfMeasure();
        }

        protected override void SetBinding()
        {
            // These bindings give only a path, so they resolve against the text boxes' inherited
            // DataContext.
            codeTextBox.TextBox.SetBinding(TextBox.TextProperty, new Binding("Code"));
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, new Binding("Name"));
        }

        protected override void SetControlsStatus()
        {
            // Any value other than true closes the window and returns before any field is enabled.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                this.CloseWindow();
                return;
            }

            // A new record is gated by AddPrivilege and an existing one by ModifyPrivilege.
            if (IsNew)
            {
                codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                nameTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
            }
            else
            {
                codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                nameTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
            }
        }

        /// <summary>
        /// Save and Reset need both an edit in progress and the matching privilege. For example, an
        /// existing record with ModifyPrivilege true but IsEdit false keeps Save off. New and
        /// Delete stay off for a new record.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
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
                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege == true;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }

                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        #endregion

        #region Utility

        protected override bool ValidateSaveData()
        {
            // Trim makes whitespace-only text count as blank. The control's text is read directly
            // because TextBox.Text bindings update their source on focus loss by default. Code is
            // checked first, so if both fields are blank only the code warning appears.
            if (codeTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));

                codeTextBox.Focus();

                return false;
            }

            if (nameTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));

                nameTextBox.Focus();

                return false;
            }

            return true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            UnitOfMeasure unitOfMeasure = existData as UnitOfMeasure;

            if (unitOfMeasure != null && _unitOfMeasureManager != null)
            {
                // Reloads the record by Id from the manager instead of reusing the list item. The
                // result is null if the item is not a UnitOfMeasure or there is no manager.
                data = _unitOfMeasureManager.FindById(unitOfMeasure.Id);
            }

            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override bool SaveData()
        {
            // With no entity or no manager, nothing is saved and the method still returns true.
            if (UnitOfMeasure != null && _unitOfMeasureManager != null)
            {
                IsProcessing = true;

                try
                {
                    _unitOfMeasureManager.Save(UnitOfMeasure);

                    // IsEdit is cleared only after the save succeeds; on failure it keeps its
                    // value.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    // ex.ToString() puts the exception's full text, including the stack trace,
                    // into the message.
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
            // Refreshes the cache that LoadMainListControlData reads, so the saved unit appears in
            // the list.
            CachedData.LoadUnitOfMeasureList();

            base.EndSaveData();
        }

        protected override bool DeleteData()
        {
            if (UnitOfMeasure != null && _unitOfMeasureManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Follows the same pattern as SaveData: a failure shows the error, clears
                    // IsProcessing and returns false.
                    _unitOfMeasureManager.Delete(UnitOfMeasure);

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
            // Reloads the cache so the deleted unit no longer comes back from
            // CachedData.UnitOfMeasureList.
            CachedData.LoadUnitOfMeasureList();

            base.EndDeleteData();
        }

        #endregion
    }
}
