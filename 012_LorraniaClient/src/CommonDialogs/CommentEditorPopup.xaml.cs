/*
 * Lets the user build a block of comment text from predefined comments of a chosen comment type,
 * and maintain those predefined comments. The constructor only stores the starting type code, id
 * filter and text. Initialize fetches the two managers before base.Initialize, LoadControlsData
 * fills the type combo box and list columns, and SetupControlsForCreateNew applies the stored
 * values and runs the first search. Every search, add, edit and delete ends by re-querying the
 * list through DoSearchComments. Double-clicking a comment appends it to the editor, the insert
 * button places it at the caret, and SaveData copies the editor text into ret.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Client.Setup;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Interaction logic for CommentEditorPopup.xaml
    /// </summary>
    public partial class CommentEditorPopup : LorraniaMaintenanceDialogUserControl
    {
        #region Variables
        /// <summary>
        /// Null until SaveData copies the editor text into it.
        /// </summary>
        public string ret { get; set; }

        /// <summary>
        /// Both are set in Initialize, so search and delete, which use _commentManager, rely on
        /// Initialize having run first.
        /// </summary>
        private ICommentTypeManager _commentTypeManager;
        private ICommentManager _commentManager;

        string _commentTypeCode = string.Empty;
        string _filterById = string.Empty;
        string _strInput = string.Empty;

        /// <summary>
        /// True only until the first handled type selection change, so that first change keeps the
        /// search box text filled from the filter id.
        /// </summary>
        bool _onloadSearching = true;

        #endregion

        #region Constructor
        /// <summary>
        /// Only stores the arguments; they are applied later in SetupControlsForCreateNew.
        /// </summary>
        public CommentEditorPopup(string commentTypeCode, string filterById, string strInput)
        {
            InitializeComponent();

            _commentTypeCode = commentTypeCode;
            _filterById = filterById;
            _strInput = strInput;
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            _commentTypeManager = ManagerFactory.GetInstance().GetManager<ICommentTypeManager>();
            _commentManager = ManagerFactory.GetInstance().GetManager<ICommentManager>();    

            base.Initialize();
        }
        #endregion

        #region Load Controls Data
        protected override void LoadControlsData()
        {
            LoadCommentTypeComboBoxData();
            SetupCommentListViewControl();
        }

        private void LoadCommentTypeComboBoxData()
        {
            // IsProcessing stays true while the combo box is filled, so
            // CommentTypeComboBox_SelectionChanged returns early and no search runs during the
            // load.
            IsProcessing = true;

            GenericUtil<CommentType>.LoadComboBoxCachedData(CachedData.CommentTypeList, new ComboBox[] {commentTypeComboBox.ComboBox});     
            // Items are ordered by Name, though each one shows its Description.
            commentTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            commentTypeComboBox.DisplayMemberPath = "Description"; 

            IsProcessing = false;
        }

        #region CommentList ListView
        private void SetupCommentListViewControl()
        {
            // A new GridView replaces any earlier view each time this runs, holding two text
            // columns: Title over CommentTitle and Content over CommentContent.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            //Add Normal User Columns
            GridViewColumn newgvColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.BasedOnAdvancedReportQuery, "Title", TextAlignment.Center, "CommentTitle", TextAlignment.Left, null, 150);
            gridView.Columns.Insert(0, newgvColumn);

            newgvColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.BasedOnAdvancedReportQuery, "Content", TextAlignment.Center, "CommentContent", TextAlignment.Left, null, 250);
            gridView.Columns.Insert(1, newgvColumn);
            commentListView.View = gridView;
        }
        #endregion
        #endregion

        #region SearchButton_Click
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            DoSearchComments();            
        }
        #endregion

        /// <summary>
        /// Lists the predefined comments of the chosen comment type, only those filed under the
        /// id in the search box when one is given.
        /// </summary>
        private void DoSearchComments()
        {
            CommentType commentType = commentTypeComboBox.ComboBox.SelectedItem as CommentType;
            string searchById = searchByIdTextBox.Text.Trim();
            // No selected type clears the list; a search id of only spaces trims to empty and
            // lists every comment of the type.
            commentListView.ItemsSource = commentType == null ? null
                : searchById.Length > 0 ? _commentManager.FindByCommentTypeIdAndId(commentType.Id, searchById)
                : _commentManager.FindByCommentTypeId(commentType.Id);
        }

        #region SetupControlsForCreateNew
        protected override void SetupControlsForCreateNew()
        {
            // An empty filter id leaves the search box as it is.
            if(_filterById.Length > 0)
            {
                searchByIdTextBox.Text = _filterById;
            }
            commentTextBox.Text = _strInput;
            // FirstOrDefault yields null when no cached type has the stored code, and the search
            // below then clears the list.
            commentTypeComboBox.ComboBox.SelectedItem = CachedData.CommentTypeList.Where(ct => ct.Code == _commentTypeCode).FirstOrDefault();

            DoSearchComments();
        }
        #endregion

        #region ValidateSaveData
        protected override bool ValidateSaveData()
        {
            // No checks are made, so every save is accepted.
            return true;
        }
        #endregion

        #region SaveData
        protected override bool SaveData()
        {            
            // The editor text becomes the result; IsEdit is then cleared and true is returned.
            ret = commentTextBox.Text;
            IsEdit = false;
            return true;
        }
        #endregion

        #region CommentTypeComboBox_SelectionChanged
        private void CommentTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }
            // Any type change after the first clears the search box so an old id does not filter
            // the new type.
            if (!_onloadSearching)
            {
                searchByIdTextBox.Text = "";
            }
            DoSearchComments();
            _onloadSearching = false;

            
        }
        #endregion

        #region InsertComment
        private void InsertComment()
        {
            // Nothing happens without a selected comment or when its content is empty.
            if (commentListView.SelectedIndex >= 0)
            {
                Comment comment = commentListView.SelectedItem as Comment;

                string strToAdd = comment.CommentContent;
                if (strToAdd.Length > 0)
                {
                    // Newlines are added so the inserted comment sits on its own line. Example:
                    // text "ab", caret 1, content "X": the char before is "a" and after is "b", so
                    // "\nX\n" goes in, giving "a\nX\nb". At caret 0 only the trailing check
                    // applies, and at the end of the text nextChar stays empty, so a trailing
                    // newline is always added there.
                    int cursorPosition = commentTextBox.SelectionStart;
                    string currentText = commentTextBox.Text;
                    if (cursorPosition > 0)
                    {
                        //check char before current insert point to see if it is a Carriage Return
                        string prevChar = currentText.Substring(cursorPosition - 1, 1);
                        string nextChar = string.Empty;
                        if (cursorPosition < currentText.Length)
                        {
                            nextChar = currentText.Substring(cursorPosition, 1);
                        }

                        if (prevChar != "\n")
                        {
                            strToAdd = "\n" + strToAdd;
                        }

                        if (nextChar != "\n")
                        {
                            strToAdd += "\n";
                        }
                    }
                    else
                    {
                        string nextChar = string.Empty;
                        if (cursorPosition < currentText.Length)
                        {
                            nextChar = currentText.Substring(cursorPosition, 1);
                        }

                        if (nextChar != "\n")
                        {
                            strToAdd += "\n";
                        }
                    }

                    currentText = currentText.Insert(cursorPosition, strToAdd);
                    commentTextBox.Text = currentText;
                }
            }   
        }
        #endregion

        #region AddComment
        private void AppendComment()
        {
            if (commentListView.SelectedIndex >= 0)
            {
                Comment comment = commentListView.SelectedItem as Comment;

                string strToAdd = comment.CommentContent;

                if (strToAdd.Length > 0)
                {
                    string currentText = commentTextBox.Text;
                    // A newline separates the new content only when the editor already has text:
                    // "ab" plus "X" gives "ab\nX", while an empty editor gets just "X".
                    if (currentText.Length > 0)
                    {
                        currentText += "\n";
                    }
                    currentText += strToAdd;

                    commentTextBox.Text = currentText;
                }
            }
        }
        #endregion

        #region CommentListView_SelectionChanged
        private void CommentListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The insert button is enabled only while a comment is selected.
            insertCommentButton.IsEnabled = commentListView.SelectedIndex < 0 ? false : true;
        }
        #endregion

        #region CommentListView_MouseDoubleClick
        private void CommentListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click appends to the end rather than inserting at the caret.
            AppendComment();
        }
        #endregion

        #region InsertCommentButton_Click
        private void InsertCommentButton_Click(object sender, RoutedEventArgs e)
        {
            InsertComment();
        }
        #endregion

        #region Maintenance Button

        protected override void AddComment()
        {
            // Opens the add popup for the selected type (null if none) with empty text, then
            // re-queries so a new comment shows up.
            UIManager.UIManager.ShowCommentEditorAddPopup(commentTypeComboBox.ComboBox.SelectedItem as CommentType, "");
            DoSearchComments();
        }

        private void DeleteCommentButton_Click(object sender, RoutedEventArgs e)
        {
            // With no selection nothing is deleted; otherwise the comment is deleted and the list
            // re-queried.
            if (commentListView.SelectedItem == null)
            {
                return;
            }

            _commentManager.Delete(commentListView.SelectedItem as Comment);
            DoSearchComments();
        }

        private void EditCommentButton_Click(object sender, RoutedEventArgs e)
        {
            Comment selectedComment = commentListView.SelectedItem as Comment;
            if (selectedComment == null)
            {
                return;
            }

            // The edit popup gets the selected comment itself; the list is re-queried afterwards
            // to show changes.
            UIManager.UIManager.ShowCommentEditorAddPopup(selectedComment);
            DoSearchComments();
        }

        #endregion
    }
}
