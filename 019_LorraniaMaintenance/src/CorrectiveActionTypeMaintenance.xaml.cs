/*
 * Lets a user browse corrective action types in a list (code and description) and add, edit or
 * delete them in a form with code, description and notes fields. The inherited maintenance window
 * calls these overrides. Initialize wires up the manager and the list. The list is filled from
 * CachedData. CreateData or GetData supplies the working object that the form binds to, and
 * SaveData or DeleteData pass that object to the manager. EndSaveData and EndDeleteData reload the
 * cached list, and the enabled state of fields and buttons follows the user's add, modify and
 * delete privileges.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.Services.Cache;
using Lorrania.Client.Setup;
using System.ComponentModel;
using Lorrania.BusinessObjects;
using Lorrania.Controls;

namespace Lorrania.Maintenance
{
    /// <summary>
	/// Interaction logic for CorrectiveActionTypeMaintenance.xaml
	/// </summary>
    public partial class CorrectiveActionTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        private ICorrectiveActionTypeManager _correctiveActionTypeManager;

        /// <summary>
        /// Typed view of the inherited WorkingData. Because of the "as" cast, it returns null when
        /// WorkingData is unset or holds some other entity type.
        /// </summary>
        private Lorrania.BusinessObjects.CorrectiveActionType CorrectiveActionType
        {
            get { return WorkingData as Lorrania.BusinessObjects.CorrectiveActionType; }
            set { WorkingData = value; }
        }

		#region CONSTRUCTOR AND INITIALIZE METHOD

        public CorrectiveActionTypeMaintenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager, module codes and main list are assigned before base.Initialize() is called,
        /// so they are already set when the base runs.
        /// </summary>
        public override void Initialize()
        {
            _correctiveActionTypeManager = ManagerFactory.GetInstance().GetManager<ICorrectiveActionTypeManager>();
            this.MaintenanceModuleCode = "048";
            this.MaintenanceModulePermissionCode = "048001";
            this.MainListControl = correctiveActionTypeListListView;
            base.Initialize();
        }

        #endregion

		#region MAINLISTCONTROL METHODS

        /// <summary>
        /// The list is read from CachedData.CorrectiveActionTypeList rather than from the manager.
        /// When the manager or list control is missing, the whole method is skipped, including the
        /// base call.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            if (_correctiveActionTypeManager != null && MainListControl != null)
            {
                this.IsProcessing = true;
                // IsProcessing is raised only around this cached load and is lowered before the
                // base call.
                GenericUtil<Lorrania.BusinessObjects.CorrectiveActionType>.LoadListViewCachedData(CachedData.CorrectiveActionTypeList, this.MainListControl as LorraniaListView);
                this.IsProcessing = false;
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Builds two columns, Code at position 0 and Description at position 1, both bound by
        /// property name. The list is sorted by Code in ascending order before the view is
        /// attached.
        /// </summary>
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn currentColumn = Setup.AddListViewTextColumn(ColumnMode.None, LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, currentColumn);
            currentColumn = Setup.AddListViewTextColumn(ColumnMode.None, LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, currentColumn);

            correctiveActionTypeListListView.Sort("Code", ListSortDirection.Ascending);
            correctiveActionTypeListListView.View = gridView;
        }

        #endregion

		#region DATA METHODS

        /// <summary>
        /// A new, empty entity becomes the working object for the create-new flow.
        /// </summary>
        protected override void CreateData()
        {
            this.CorrectiveActionType = new Lorrania.BusinessObjects.CorrectiveActionType();
        }

        /// <summary>
        /// The bindings use property paths only, so they resolve against whatever object is the
        /// controls' data context. The description control wraps an inner TextBox, which is why the
        /// binding goes through .TextBox.
        /// </summary>
        protected override void SetBinding()
        {
            // Details Information
            codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
        }

        /// <summary>
        /// Each privilege is a nullable bool, and null counts as denied. Without access privilege
        /// the window closes and no field states are set. A new record is gated by AddPrivilege and
        /// an existing one by ModifyPrivilege.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (this.MaintenancePermission.AccessPrivilege == null || this.MaintenancePermission.AccessPrivilege.Value == false)
            {
                this.CloseWindow();
                return;
            }

            if (this.IsNew == true)
            {
                // Details Information
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value == true);
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value == true);
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value == true);
            }
            else
            {
                // Details Information
                this.codeTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value == true);
                this.descriptionTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value == true);
                this.notesTextBox.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value == true);
            }
        }

        /// <summary>
        /// For example, with an existing record, IsEdit true, ModifyPrivilege true and
        /// DeletePrivilege false: New follows AddPrivilege, Save and Reset are enabled, and Delete
        /// is disabled. A new record always has New and Delete disabled.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsNew == true)
            {
                this.newButton.IsEnabled = false;
                // Save and Reset stay disabled until something has been edited, whatever the
                // privileges.
                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value == true);
                }

                this.deleteButton.IsEnabled = false;
            }
            else
            {
                this.newButton.IsEnabled = (this.MaintenancePermission.AddPrivilege != null && this.MaintenancePermission.AddPrivilege.Value == true);
                if (this.IsEdit == false)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value == true);
                    this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege != null && this.MaintenancePermission.ModifyPrivilege.Value == true);
                }
                this.deleteButton.IsEnabled = (this.MaintenancePermission.DeletePrivilege != null && this.MaintenancePermission.DeletePrivilege.Value == true);
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            this.codeTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Reloads the record from the manager by Id instead of reusing the list item. It returns
        /// null when existData is not a corrective action type or when there is no manager.
        /// </summary>
        protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(Lorrania.BusinessObjects.BusinessEntityBase existData)
        {
            Lorrania.BusinessObjects.BusinessEntityBase data = null;
            if (existData as Lorrania.BusinessObjects.CorrectiveActionType != null && _correctiveActionTypeManager != null)
            {
                data = _correctiveActionTypeManager.FindById(existData.Id);
            }

            return data as Lorrania.BusinessObjects.CorrectiveActionType;
        }

        protected override void SetupControlsForOpenExist()
        {
            this.codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Only an exactly empty description is rejected, so a description made only of spaces
        /// passes. On failure, focus moves to the description field so the user can correct it.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (this.descriptionTextBox.TextBox.Text == string.Empty)
            {
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                this.descriptionTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the manager throws. IsEdit is cleared only after a successful
        /// save. When there is no working object or no manager, nothing is saved and true is still
        /// returned.
        /// </summary>
        protected override bool SaveData()
        {
            if (this.CorrectiveActionType != null && _correctiveActionTypeManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    _correctiveActionTypeManager.Save(this.CorrectiveActionType);
                    this.IsEdit = false;
                }
                catch (Exception ex)
                {
                    // The full exception text, including the stack trace, goes into the error
                    // message.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    // IsProcessing is reset here because the early return skips the reset after
                    // the try block.
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes the cache so that the next LoadMainListControlData, which reads only from the
        /// cache, shows the saved record.
        /// </summary>
        protected override void EndSaveData()
        {
            CachedData.LoadCorrectiveActionTypeList();
            base.EndSaveData();
        }

        /// <summary>
        /// Mirrors SaveData. It returns false only if the manager throws, and true when there is
        /// nothing to delete.
        /// </summary>
        protected override bool DeleteData()
        {
            if (this.CorrectiveActionType != null && _correctiveActionTypeManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    _correctiveActionTypeManager.Delete(this.CorrectiveActionType);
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

        /// <summary>
        /// Refreshes the cache so that the deleted record no longer appears when the list reloads.
        /// </summary>
        protected override void EndDeleteData()
        {
            CachedData.LoadCorrectiveActionTypeList();
            base.EndDeleteData();
        }

        #endregion

		#region EVENT HANDLE METHODS

        #region COMPONENT EVENT HANDLE METHODS

        /// <summary>
        /// Opens the comment editor with the current notes text. A null result leaves the notes
        /// unchanged. Any other result, including an empty string, is written to the entity's Notes
        /// rather than to the text box.
        /// </summary>
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            string newComment = Lorrania.Client.UIManager.UIManager.ShowCommentEditorPopup("109", notesTextBox.Text);

            if (newComment != null)
            {
                this.CorrectiveActionType.Notes = newComment;
            }
        }

        #endregion
        #endregion
    }
}
