/*
 * Lets a user see, add and remove the users linked to one report division. The constructor stores
 * the division as both working and edit data, Initialize fetches the managers from ManagerFactory
 * before base initialization, and LoadControlsData fills the list from the division's stored
 * links. Adding picks a user in the advanced search dialog, saves a new link, reloads it and
 * appends it to the division's list. Deleting asks for confirmation, deletes through the manager
 * and removes the link from the list. IsProcessing is raised around changes made in code so the
 * selection handler ignores them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.Report
{
    public partial class ReportAssignUser : LorraniaListMaintenanceDialogUserControl
    {
        #region Private variables
        /// <summary>
        /// Null until Initialize runs; the load, save and delete helpers check the link manager for
        /// null before using it.
        /// </summary>
        IReportDivisionManager _reportDivisionManager;
        IReportDivisionUserManager _reportDivisionUserManager;

        User _user;
        /// <summary>
        /// The link currently being added or deleted, shared between the click handlers and the
        /// save and delete helpers, which read it instead of taking a parameter.
        /// </summary>
        ReportDivisionUser _reportDivisionUser;
        #endregion
        #region Private properties
        /// <summary>
        /// Typed view of the base WorkingData; reads as null if WorkingData holds anything other
        /// than a ReportDivision.
        /// </summary>
        ReportDivision ReportDivision
        {
            get { return WorkingData as ReportDivision; }
            set { WorkingData = value; }
        }
        #endregion

        #region Constructors
        public ReportAssignUser(ReportDivision reportDivision)
        {
            ReportDivision = reportDivision;
            EditData = reportDivision;
            this.InitializeComponent();
        }
        #endregion

        #region Common methods

        public override void Initialize()
        {
            _reportDivisionManager = ManagerFactory.GetInstance().GetManager<IReportDivisionManager>();
            _reportDivisionUserManager = ManagerFactory.GetInstance().GetManager<IReportDivisionUserManager>();            

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadUserListListViewData();
        }

        private void LoadUserListListViewData()
        {
            if (_reportDivisionUserManager != null && userListListView != null)
            {
                // Raised while ItemsSource is replaced so the SelectionChanged handler returns
                // early instead of reacting to the reset.
                IsProcessing = true;

                // Replaces the division's list with a fresh observable copy of the links stored
                // for its id, and binds the list view to that same collection.
                ReportDivision.ReportDivisionUserList = new System.Collections.ObjectModel.ObservableCollection<ReportDivisionUser>(_reportDivisionUserManager.FindByReportDivisionId(ReportDivision.Id));
                userListListView.ItemsSource = ReportDivision.ReportDivisionUserList;

                IsProcessing = false;

                SetupUserListListView();
            }
        }

        private void SetupUserListListView()
        {
            // A new GridView with three read-only columns is built on every load; the bindings go
            // through the nested User of each link.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;

            gridView.Columns.Clear();
            GridViewColumn column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "FirstName"),
                TextAlignment.Center, "User.FirstName", TextAlignment.Left, null, double.NaN);

            gridView.Columns.Insert(0, column);

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "LastName"),
                TextAlignment.Center, "User.LastName", TextAlignment.Left, null, double.NaN);

            gridView.Columns.Insert(1, column);

            column = Setup.Setup.AddListViewTextColumn(ColumnMode.ReadOnly,
                LorraniaGUILanguage.GetGUIText("Common", "Title"),
                TextAlignment.Center, "User.Title", TextAlignment.Left, null, double.NaN);
            gridView.Columns.Insert(2, column);


            userListListView.View = gridView;
        }

        /// <summary>
        /// Add stays enabled at all times; Delete is enabled only while a row is selected, because
        /// SelectedIndex is -1 when nothing is.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {

            addUserButton.IsEnabled = true;
            if (userListListView.SelectedIndex < 0)
            {
                deleteUserButton.IsEnabled = false;
                return;
            }

            deleteUserButton.IsEnabled = true;
        }

        #endregion

        #region Event handlers

        private void UserListListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
                return;

            int index = userListListView.SelectedIndex;
            // A cleared selection gives index -1, which leaves no current link.
            _reportDivisionUser = index < 0 ? null : userListListView.Items.GetItemAt(index) as ReportDivisionUser;
            SetMainButtonsStatus();
        }

        private void AddUserButton_Click(object sender, RoutedEventArgs e)
        {
            Department department = null;
            int accessLevelId = 0;
            int businessRoleId = 0;
            string isActive = "";
            User user = null;
            // The search dialog returns its filters by ref as well, but only the chosen user is
            // used; a null user leaves the list unchanged.
            UIManager.UIManager.ShowUserAdvanceSearchDialog(ref department, ref accessLevelId, ref businessRoleId, ref isActive, ref user);
            if (user != null)
            {
                AddUser(user);
            }
        }

        private void AddUser(User user)
        {
            _reportDivisionUser = new ReportDivisionUser();
            _reportDivisionUser.ReportDivision = ReportDivision;
            _reportDivisionUser.User = user;
            if (SaveReportDivisionUser())
            {
                IsProcessing = true;
                // Reloads the link by the Id it holds after saving, so the list receives the
                // manager's copy rather than the locally built object.
                _reportDivisionUser = _reportDivisionUserManager.FindById(_reportDivisionUser.Id);
                ReportDivision.AddReportDivisionUser(_reportDivisionUser);
                // Selecting inside IsProcessing skips the handler, so the button state is
                // refreshed explicitly after the flag drops.
                userListListView.SelectedItem = _reportDivisionUser;
                IsProcessing = false;

                SetMainButtonsStatus();
            }
        }

        /// <summary>
        /// Returns false only when Save throws, after showing the full exception text. If the
        /// division or manager is null, nothing is saved and it still returns true.
        /// </summary>
        private bool SaveReportDivisionUser()
        {
            if (ReportDivision != null && _reportDivisionUserManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportDivisionUserManager.Save(_reportDivisionUser);
                    // Clears the edit flag only after a successful save.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText("ReportAssignUser", "UnableSaveReportDivisionUserErrorDialogMessage", new string[] { ex.ToString() }));

                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        private void DeleteUserButton_Click(object sender, RoutedEventArgs e)
        {
            _reportDivisionUser = userListListView.SelectedItem as ReportDivisionUser;
            if (_reportDivisionUser != null)
                DeleteReportDivisionUser();
        }

        private void DeleteReportDivisionUser()
        {
            if (_reportDivisionUser != null && ConfirmDeleteReportDivisionUser())
            {
                // The index is taken before removal so the neighbouring row can be selected
                // afterwards.
                int index = userListListView.SelectedIndex;

                if (!DeleteReportDivisionUserData())
                {
                    return;
                }

                IsProcessing = true;

                ReportDivision.DeleteReportDivisionUser(_reportDivisionUser);
                
                // Selects the row above the deleted one. Deleting row 3 selects the item now at
                // index 2, because the rows before it keep their positions. Deleting row 0 gives
                // -1 and clears the selection.
                index--;
                _reportDivisionUser = null;
                if (index > -1)
                {
                    _reportDivisionUser = userListListView.Items.GetItemAt(index) as ReportDivisionUser;
                }
                userListListView.SelectedItem = _reportDivisionUser;

                IsProcessing = false;
            }
        }

        private bool ConfirmDeleteReportDivisionUser()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(
                LorraniaGUILanguage.GetGUIText("ReportAssignUser", "DeleteConfirmationDialogMessage"));
        }

        /// <summary>
        /// Same contract as the save helper: false only when the manager throws, and true when
        /// there was nothing to delete.
        /// </summary>
        private bool DeleteReportDivisionUserData()
        {
            if (_reportDivisionUser != null && _reportDivisionUserManager != null)
            {
                IsProcessing = true;

                try
                {
                    _reportDivisionUserManager.Delete(_reportDivisionUser);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ReportAssignUser", "UnableDeleteReportDivisionUserErrorDialogMessage", new string[] { ex.ToString() }));

                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }
            return true;
        }
        #endregion
    }
}
