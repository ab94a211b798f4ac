/*
 * A WPF maintenance screen for tracking comments: it lists the cached records in a read-only grid
 * of three columns and edits one record's code, description and comment through bound text boxes.
 * Initialize fetches the manager and sets the module codes and list control before the base setup
 * runs. The other overrides are hooks that the base maintenance control calls to create or fetch
 * the working record, bind and enable controls, validate, save and delete. After a save or delete
 * the shared cached list is reloaded, because both the grid and the duplicate-code check read from
 * that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;

using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;
using Lorrania.Client.Util;

namespace Lorrania.Maintenance
{
    public partial class TrackingCommentMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Stays null until Initialize runs. The list load, fetch, save and delete methods all
        /// check it and skip their work while it is null.
        /// </summary>
        private ITrackingCommentManager _trackingCommentManager;
        #region Constructors
        public TrackingCommentMaintenance() : base()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Typed view of the base WorkingData. The getter yields null when WorkingData holds
        /// anything other than a TrackingComment.
        /// </summary>
        private TrackingComment TrackingComment
        {
            get { return WorkingData as TrackingComment; }
            set { WorkingData = value; }
        }
        #endregion Properties

        #region Initialize
        public override void Initialize()
        {
            // The manager, codes and MainListControl are all set before base.Initialize, so they
            // are in place for anything the base setup calls.
            _trackingCommentManager = ManagerFactory.GetInstance().GetManager<ITrackingCommentManager>();

            MaintenanceModuleCode = "023";
            MaintenanceModulePermissionCode = "023001";
            MainListControl = trackingCommentListListView;
            base.Initialize();
        }
        #endregion Initialize

        #region Main List
        protected override void LoadMainListControlData()
        {
            if (_trackingCommentManager != null &&
                MainListControl != null)
            {
                IsProcessing = true;

                // The rows come from the cached list rather than from the manager. The manager is
                // only checked for null here, not queried.
                GenericUtil<TrackingComment>.LoadListViewCachedData(CachedData.TrackingCommentList, MainListControl as LorraniaListView);

                base.LoadMainListControlData();
                IsProcessing = false;
            }
        }
        protected override void SetupMainListControl()
        {
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();
            // The index is incremented after each Insert, so the columns appear in the order Code,
            // Description, Comment.
            int column = 0;
            GridViewColumn newColumn;
            // The header text comes from the "Common" language section. The bound path must match
            // a TrackingComment property name.
            newColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Code"),
                                                        TextAlignment.Center, @"Code", TextAlignment.Left, null);
            gridView.Columns.Insert(column, newColumn);
            column++;
            newColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Description"),
                                                        TextAlignment.Center, @"Description", TextAlignment.Left, null);
            gridView.Columns.Insert(column, newColumn);
            column++;
            newColumn = Setup.AddListViewTextColumn(ColumnMode.ReadOnly, LorraniaGUILanguage.GetGUIText("Common", "Comment"),
                                                        TextAlignment.Center, @"Comment", TextAlignment.Left, null);
            gridView.Columns.Insert(column, newColumn);
            column++;

            trackingCommentListListView.View = gridView;
        }
        #endregion Main List

        #region Data Information
        protected override void CreateData()
        {
            // A blank record becomes WorkingData. Its Id is what the duplicate-code check in
            // ValidateSaveData compares against.
            TrackingComment = new TrackingComment();
        }
        protected override void SetBinding()
        {
            // The code and description boxes are wrapped controls and bind through their inner
            // TextBox, while the comment box binds directly. The paths are relative and resolve
            // against the controls' data context.
            codeTextBox.TextBox.SetBinding(TextBox.TextProperty, "Code");
            commentTextBox.SetBinding(TextBox.TextProperty, "Comment");
            descriptionTextBox.TextBox.SetBinding(TextBox.TextProperty, "Description");
        }
        protected override void SetControlsStatus()
        {
            // Without access privilege the window is closed and no other control state is set.
            if (MaintenancePermission.AccessPrivilege != true)
            {
                CloseWindow();
                return;
            }

            // New records gate editing on Add, existing records on Modify. The description box is
            // not enabled or disabled here.
            if (IsNew == true)
            {
                codeTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                commentTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                codeTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

                commentTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            }
        }
        protected override void SetMainButtonsStatus()
        {
            // A new record keeps New and Delete off, and Save and Reset follow Add only after an
            // edit. An existing record follows Add for New, Delete for Delete, and Modify for Save
            // and Reset after an edit. For example, an unedited existing record with every
            // privilege shows New and Delete on and Save and Reset off.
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
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                if (IsEdit == false)
                {
                    saveButton.IsEnabled = false;

                    resetButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);

                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }

                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);
            }
        }
        protected override void SetupControlsForCreateNew()
        {
            codeTextBox.Focus();

            base.SetupControlsForCreateNew();
        }
        protected override bool ValidateSaveData()
        {
            // The checks run in order: code, duplicate, description, comment. The first failure
            // warns, focuses its field and returns false, so only one message appears per attempt.
            if (codeTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeBlankValidationDialogMessage"));
                codeTextBox.Focus();
                return false;
            }

            // Trimmed input is compared to cached codes with exact, case-sensitive equality. A
            // match carrying the edited record's own Id is not a duplicate. For example, re-saving
            // Id 5 with code "A1" finds Id 5 and passes, while a new record typing "A1" finds Id
            // 5, which differs from its own Id, and is rejected.
            TrackingComment firstTrackingComment = CachedData.TrackingCommentList.Where(t => t.Code == codeTextBox.TextBox.Text.Trim()).FirstOrDefault();
            if (firstTrackingComment != null &&
                firstTrackingComment.Id != TrackingComment.Id)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CodeDuplicateValidationDialogMessage"));
                codeTextBox.Focus();
                return false;
            }

            if (descriptionTextBox.TextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();
                return false;
            }

            // Read straight from the control because the comment box is not a wrapped control.
            if (commentTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "CommentBlankValidationDialogMessage"));
                commentTextBox.Focus();
                return false;
            }

            return true;
        }
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase currentTrackingComment = null;

            TrackingComment trackingComment = existData as TrackingComment;
            if (trackingComment != null &&
                _trackingCommentManager != null)
            {
                // Re-reads the record from the manager by Id instead of reusing the list item. The
                // result is null when existData is not a TrackingComment or the manager is
                // missing.
                currentTrackingComment = _trackingCommentManager.FindById(trackingComment.Id);
            }

            return currentTrackingComment;
        }
        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();

            base.SetupControlsForOpenExist();
        }
        protected override bool SaveData()
        {
            if (TrackingComment != null && _trackingCommentManager != null)
            {
                IsProcessing = true;

                try
                {
                    // IsEdit is cleared only when Save returns without throwing. On an exception,
                    // the full exception text is shown, false is returned and the edit state is
                    // kept.
                    _trackingCommentManager.Save(TrackingComment);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage",
                                                            new string[] { (ex.ToString()) }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        protected override void EndSaveData()
        {
            // Reloaded before the base step so the grid and the next duplicate check see the saved
            // code.
            CachedData.LoadTrackingCommentList();
            base.EndSaveData();
        }
        protected override bool DeleteData()
        {
            if (TrackingComment != null && _trackingCommentManager != null)
            {
                IsProcessing = true;

                try
                {
                    // Follows the same pattern as SaveData: IsEdit is cleared only on success, and
                    // a failure shows the exception text and returns false.
                    _trackingCommentManager.Delete(TrackingComment);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage",
                                                            new string[] { (ex.ToString()) }));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }
        protected override void EndDeleteData()
        {
            // Reloaded so the deleted record drops out of the grid and out of the duplicate-code
            // lookup.
            CachedData.LoadTrackingCommentList();
            base.EndDeleteData();
        }
        #endregion Data Information

        #region Event Methods
        private void CommentTextBoxEditButton_Click(object sender, RoutedEventArgs e)
        {
            // The popup starts from the current comment text. A null result leaves the comment
            // unchanged.
            string comment = UIManager.UIManager.ShowCommentEditorPopup("104", commentTextBox.Text);
            if (comment != null)
            {
                // The new text is written to the record's property, not to the text box.
                TrackingComment.Comment = comment;
            }
        }
        #endregion Event Methods
    }
}
