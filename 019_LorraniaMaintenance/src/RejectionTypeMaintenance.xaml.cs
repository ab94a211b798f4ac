/*
 * A WPF maintenance screen for rejection type records, built by overriding hooks of the base
 * maintenance window. Initialize fetches the rejection type manager and hands the base its module
 * codes and list view. The list is filled from the cached rejection type list, while single
 * records are reloaded, saved and deleted through the manager. The record being edited lives in
 * the base's WorkingData, which the RejectionType property exposes. After each save or delete the
 * cache is reloaded, and the enabled state of fields and buttons is driven by the nullable Add,
 * Modify, Delete and Access privileges.
 */
using System;
using System.Windows;
using System.Windows.Controls;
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
    public partial class RejectionTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Stays null until Initialize runs, which is why every data method checks it before use.
        /// </summary>
        private IRejectionTypeManager _rejectionTypeManager = null;

        #region -- Properties --

        /// <summary>
        /// The 'as' cast gives null when WorkingData is empty or holds another type, and SaveData
        /// and DeleteData test for that null.
        /// </summary>
        private RejectionType RejectionType
        {
            get { return WorkingData as RejectionType; }
            set { WorkingData = value; }
        }

        #endregion

        #region -- Constructors --

        public RejectionTypeMaintenance()
        {
            this.InitializeComponent();
        }

        #endregion

        #region -- Methods --

        #region -- Overrides --
        public override void Initialize()
        {
            // The manager, module codes and main list control are all set before base.Initialize,
            // so they are in place when the base initialization runs.
            this._rejectionTypeManager = ManagerFactory.GetInstance().GetManager<IRejectionTypeManager>();
            this.MaintenanceModuleCode = "036";
            this.MaintenanceModulePermissionCode = "036001";
            this.MainListControl = this.rejectionTypeListListView;
            base.Initialize();
        }
        protected override void LoadMainListControlData()
        {
            if (this._rejectionTypeManager != null && this.MainListControl != null)
            {
                this.IsProcessing = true;

                // The rows come from the cache rather than from the manager, so the list shows
                // whatever CachedData.RejectionTypeList held when it was last loaded.
                GenericUtil<RejectionType>.LoadListViewCachedData(CachedData.RejectionTypeList, this.MainListControl as ListView);
                this.IsProcessing = false;
                base.LoadMainListControlData();
            }
        }
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            GridViewColumn gridViewColumn;
            // Each column binds to a property path of RejectionType, Code here and Description
            // next. Its header text comes from the localized GUI text, centred, while the cell
            // content is left aligned.
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Padding, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left);
            gridView.Columns.Insert(0, gridViewColumn);
            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.Padding, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left);
            gridView.Columns.Insert(1, gridViewColumn);
            // The rows are sorted ascending by Code before the new view is attached.
            this.rejectionTypeListListView.Sort("Code", System.ComponentModel.ListSortDirection.Ascending);
            this.rejectionTypeListListView.View = gridView;
        }
        protected override void CreateData()
        {
            // A blank RejectionType is stored in WorkingData, so the bindings and SaveData act on
            // this new object.
            this.RejectionType = new RejectionType();
        }
        protected override void SetBinding()
        {
            this.codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            // The description control wraps a TextBox, so the binding and the validation below go
            // to its inner TextBox.
            this.descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            this.notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
        }
        protected override void SetControlsStatus()
        {
            // AccessPrivilege is a nullable bool, so both false and null close the window, and no
            // field state is set afterwards.
            if (this.MaintenancePermission.AccessPrivilege == false || this.MaintenancePermission.AccessPrivilege == null)
            {
                this.CloseWindow();
                return;
            }

            // A new record is gated by AddPrivilege and an existing one by ModifyPrivilege, and
            // "== true" treats a null privilege as denied.
            if (this.IsNew == true)
            {
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
            }
        }
        protected override void SetMainButtonsStatus()
        {
            // For a new record, New and Delete are always off, while Save and Reset need both
            // unsaved edits and AddPrivilege. For example, a blank new record with no typing keeps
            // Save disabled even when adding is allowed.
            if (this.IsNew == true)
            {
                this.newButton.IsEnabled = false;

                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                // For an existing record, New follows AddPrivilege and Delete follows
                // DeletePrivilege. Save and Reset need IsEdit plus ModifyPrivilege.
                this.newButton.IsEnabled = (this.MaintenancePermission.AddPrivilege == true);

                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
                }

                this.deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege == true);
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            this.codeTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase businessData = null;
            // The record is looked up again by Id through the manager. The result is null when
            // existData is not a RejectionType or the manager is missing.
            RejectionType inData = existData as RejectionType;

            if (inData != null && this._rejectionTypeManager != null)
            {
                businessData = this._rejectionTypeManager.FindById(inData.Id);
            }

            return businessData;
        }

        protected override void SetupControlsForOpenExist()
        {
            this.codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Only an exactly empty string fails, so a description made only of spaces passes this
            // check.
            if (this.descriptionTextBox.TextBox.Text == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.descriptionTextBox.Focus();
                return false;
            }

            return true;
        }

        protected override bool SaveData()
        {
            if (this.RejectionType != null && this._rejectionTypeManager != null)
            {
                this.IsProcessing = true;
                // IsProcessing is cleared on both the success and the failure path. IsEdit drops
                // to false only when Save returns without throwing.
                try
                {
                    this._rejectionTypeManager.Save(this.RejectionType);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text goes into the localized error message, and returning
                    // false reports the failed save.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }

            // This true is reached both after a successful save and when the guard above skips
            // saving.
            return true;
        }

        protected override void EndSaveData()
        {
            // The cache is reloaded before base.EndSaveData runs, so it already includes the saved
            // record.
            CachedData.LoadRejectionTypeList();
            base.EndSaveData();
        }

        protected override bool DeleteData()
        {
            if (this.RejectionType != null && this._rejectionTypeManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    // Delete follows the same pattern as SaveData: a thrown exception shows the
                    // error text and returns false, and otherwise IsEdit is cleared.
                    this._rejectionTypeManager.Delete(this.RejectionType);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // The cache is reloaded before base.EndDeleteData runs, so it no longer includes the
            // deleted record.
            CachedData.LoadRejectionTypeList();
            base.EndDeleteData();
        }
        #endregion

        #region -- Events --

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The editor starts from the text box's current notes. A null result leaves Notes
            // unchanged, and any other result is written to the record's Notes property, not to
            // the text box.
            string result = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("111", this.notesTextBox.Text);
            if (result != null)
            { 
                this.RejectionType.Notes = result; 
            }
        }

        #endregion

        #endregion
    }
}
