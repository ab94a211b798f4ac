/*
 * Dialog for adding a new Comment or editing an existing one, built on the hooks of
 * LorraniaMaintenanceDialogUserControl. One constructor receives an existing comment as EditData;
 * the other receives a comment type to preselect for a new comment. For an existing comment,
 * GetData reloads it by Id, and LoadControlsDataForOpenExist copies its type into
 * _setDefaultCommentType so that SetBinding selects it. Saving requires a non-blank title and
 * body, then passes the bound comment to the comment manager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Class CommentEditorAddPopup.
    /// </summary>
    public partial class CommentEditorAddPopup : LorraniaMaintenanceDialogUserControl
    {
        private ICommentTypeManager _commentTypeManager;
        private ICommentManager _commentManager;
        /// <summary>
        /// The type that SetBinding selects in the combo box: either the one given to the
        /// constructor or, for an existing comment, the comment's own type.
        /// </summary>
        private CommentType _setDefaultCommentType;

        /// <summary>
        /// Gets the comment object.
        /// </summary>
        /// <value>The comment object.</value>
        private Comment Comment
        {
            // Returns null when WorkingData is unset or is not a Comment; SaveData checks for
            // that.
            get { return WorkingData as Comment; }
            set { WorkingData = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommentEditorAddPopup"/> class.
        /// </summary>
        public CommentEditorAddPopup(Comment comment)
        {
            InitializeComponent();

            EditData = comment;
        }

        public CommentEditorAddPopup(CommentType setDefaultCommentType)
        {
            InitializeComponent();
            _setDefaultCommentType = setDefaultCommentType;
        }

        /// <summary>
        /// Initializes the user control.
        /// </summary>
        public override void Initialize()
        {
            _commentTypeManager = ManagerFactory.GetInstance().GetManager<ICommentTypeManager>();
            _commentManager = ManagerFactory.GetInstance().GetManager<ICommentManager>();

            base.Initialize();
        }

        /// <summary>
        /// Loads the controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadCommentTypeComboBoxData();
        }

        private void LoadCommentTypeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<CommentType>.LoadComboBoxCachedData
                (CachedData.CommentTypeList,
                new System.Windows.Controls.ComboBox[] { commentTypeComboBox.ComboBox });

            // The items are sorted by Name but shown by Description, so the visible text may not
            // appear in alphabetical order.
            commentTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            commentTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        /// <summary>
        /// Creates the new data.
        /// </summary>
        protected override void CreateData()
        {
            Comment = new Comment();
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="existData">The exist data.</param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;

            Comment comment = existData as Comment;

            if (comment != null && _commentManager != null)
            {
                // Fetches a fresh copy by Id instead of editing the instance passed in; the result
                // is null when there is no comment or manager.
                Comment updateComment = _commentManager.FindById(comment.Id);

                data = updateComment;
            }

            return data;
        }

        /// <summary>
        /// Loads the controls data for open exist.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // Without this, editing an existing comment would select only the constructor default
            // (null here), and the comment's type would be lost in the combo box.
            _setDefaultCommentType = Comment.CommentType;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        protected override void SetBinding()
        {
            // Each path names a property of Comment, the dialog's data object.
            commentTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "CommentType");
            searchByIdTextBox.SetBinding(TextBox.TextProperty, "SearchById");
            commentTitleTextBox.SetBinding(TextBox.TextProperty, "CommentTitle");
            commentsTextBox.SetBinding(TextBox.TextProperty, "CommentContent");

            // Set after the bindings, and Selector.SelectedItem binds two-way by default, so this
            // selection is also written into the comment's CommentType.
            commentTypeComboBox.ComboBox.SelectedItem = _setDefaultCommentType;
        }

        protected override bool ValidateSaveData()
        {
            // Trim makes whitespace-only input count as blank.
            if (commentTitleTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(
                    "Common", "DescriptionBlankValidationDialogMessage"));
                commentTitleTextBox.Focus();

                return false;
            }
            // The body uses the same warning text as the title, but focus moves to the body box.
            if (commentsTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText(
                    "Common", "DescriptionBlankValidationDialogMessage"));
                commentsTextBox.Focus();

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
            if (Comment != null && _commentManager != null)
            {
                IsProcessing = true;

                try
                {
                    _commentManager.Save(Comment);

                    // Clears the edit state only after a successful save; on failure the dialog
                    // stays as it was and false is returned.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText(
                        "Common", "UnableSaveDataErrorDialogMessage",
                        ex.ToString()));

                    IsProcessing = false;

                    return false;
                }

                IsProcessing = false;
            }

            // Also true when there was no comment or manager, in which case nothing was saved.
            return true;
        }
    }
}
