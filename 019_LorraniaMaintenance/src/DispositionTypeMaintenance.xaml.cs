/*
 * Edits disposition type records in a list-and-detail maintenance screen built on a shared
 * maintenance base control. Initialize gets the manager and registers the module codes and the
 * list view. The other overrides supply the steps of the maintenance cycle: they fill the list
 * from cached data, create or reload the working entity, bind its Code, Description and Notes
 * fields, and enable inputs and buttons from the user's permissions. Saves and deletes go through
 * the manager, and each one is followed by a reload of the cached disposition type list.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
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
    /// <summary>
	/// Interaction logic for DispositionTypeMaintenance.xaml
	/// </summary>
    public partial class DispositionTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Private member variables

        /// <summary>
        /// Assigned in Initialize. Every method here that uses it checks it for null first and
        /// skips the manager work when it is missing.
        /// </summary>
        private IDispositionTypeManager _dispositionTypeManager;

        #endregion

        #region Private properties

        /// <summary>
        /// Typed view of the base WorkingData. The as-cast yields null when WorkingData is empty or
        /// holds another type, which is why save and delete test it before calling the manager.
        /// </summary>
        private DispositionType DispositionType 
        {
            get { return WorkingData as DispositionType; }
            set { WorkingData = value; }
        }

        #endregion

        #region Constructor

        public DispositionTypeMaintenance()
        {
            InitializeComponent();
        }

        #endregion

        #region Override methods

        public override void Initialize()
        {
            _dispositionTypeManager = ManagerFactory.GetInstance().GetManager<IDispositionTypeManager>();
            // These values are assigned before base.Initialize() is called, so anything the base
            // does during initialization already sees the manager, the module codes and the list
            // control.
            MaintenanceModuleCode = "035";
            MaintenanceModulePermissionCode = "035001";
            MainListControl = dispositionTypeListListView;
            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // When either the manager or the list control is missing, nothing is loaded and the
            // base load is skipped too.
            if (_dispositionTypeManager != null)
            {
                if (MainListControl != null)
                {
                    IsProcessing = true;
                    // The rows come from the shared cache rather than from a fresh manager query,
                    // so the list only reflects changes after that cache is reloaded.
                    GenericUtil<DispositionType>.LoadListViewCachedData(CachedData.DispositionTypeList, MainListControl as LorraniaListView);
                    IsProcessing = false;
                    base.LoadMainListControlData();
                }
            }
        }

        protected override void SetupMainListControl()
        {
            var gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            // The columns are inserted at positions 0 and 1, so Code always appears left of
            // Description whatever columns existed before.
            GridViewColumn gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Code"), TextAlignment.Center, "Code", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(0, gridViewColumn);

            gridViewColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Description"), TextAlignment.Center, "Description", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(1, gridViewColumn);

            // The sort on Code is requested before the new view is attached.
            dispositionTypeListListView.Sort("Code", ListSortDirection.Ascending);
            dispositionTypeListListView.View = gridView;
        }

        protected override void CreateData()
        {
            DispositionType = new DispositionType();
        }

        protected override void SetBinding()
        {
            codeTextBox.SetBinding(TextBox.TextProperty, "Code");
            // descriptionTextBox wraps an inner TextBox, so the binding goes on that inner
            // control, unlike the other two fields.
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
        }

        protected override void SetControlsStatus()
        {
            // Any value other than true, not only false, closes the window without enabling
            // anything.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
            }
            else
            {
                // New records are governed by the add privilege and existing records by the modify
                // privilege. All three inputs always share the same enabled state.
                if (IsNew == true)
                {
                    codeTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    descriptionTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    notesTextBox.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    codeTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    descriptionTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    notesTextBox.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
            }
        }

        protected override void SetMainButtonsStatus()
        {
            // Example: an existing record with unsaved edits, add and modify allowed and delete
            // denied gives New, Save and Reset enabled and Delete disabled. A new record that has
            // not been edited gives all four buttons disabled.
            if (IsNew == true)
            {
                newButton.IsEnabled = false;

                if (IsEdit == false)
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
                if (IsEdit == false)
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

        /// <summary>
        /// Reloads the record from the manager by the Id of the passed entity. The result is null
        /// when the entity is not a DispositionType or the manager is missing.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            var dispositionType = existData as DispositionType;
            if (dispositionType != null)
            {
                if (_dispositionTypeManager != null)
                {
                    data = _dispositionTypeManager.FindById(dispositionType.Id);
                }
            }
            return data;
        }

        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        protected override bool ValidateSaveData()
        {
            // Only an exactly empty string fails this check, so a description made only of spaces
            // passes validation.
            if (descriptionTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }
            return true;
        }

        protected override bool SaveData()
        {
            if (DispositionType != null)
            {
                if (_dispositionTypeManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        // IsEdit is cleared only after the save call returns without throwing.
                        _dispositionTypeManager.Save(DispositionType);
                        IsEdit = false;
                    }
                    catch (Exception ex)
                    {
                        // On failure the exception text is shown, IsProcessing is reset and false
                        // is returned, leaving IsEdit set so the edits stay pending.
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                        IsProcessing = false;
                        return false;
                    }
                    IsProcessing = false;
                }
            }

            return true;
        }

        protected override void EndSaveData()
        {
            // The list view is filled from CachedData.DispositionTypeList, so refreshing that
            // cache is what lets a saved record show up in the list.
            CachedData.LoadDispositionTypeList();
            base.EndSaveData();
        }

        protected override bool DeleteData()
        {
            if (DispositionType != null)
            {
                if (_dispositionTypeManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        // Works like SaveData: IsEdit is cleared only on success, and an exception
                        // yields an error box and false.
                        _dispositionTypeManager.Delete(DispositionType);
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
            }

            return true;
        }

        protected override void EndDeleteData()
        {
            // Refreshes the cache so the deleted record drops out of the cache-fed list.
            CachedData.LoadDispositionTypeList();
            base.EndDeleteData();
        }
        #endregion

        #region Private methods

        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup starts from the current notes text. A null result leaves the notes
            // unchanged.
            var comment = UIManager.UIManager.ShowCommentEditorPopup("110", notesTextBox.Text);
            if (comment != null)
            {
                // The comment is written to the entity's Notes property, the same property that
                // notesTextBox is bound to.
                DispositionType.Notes = comment;
            }
        }

        #endregion
    }
}
