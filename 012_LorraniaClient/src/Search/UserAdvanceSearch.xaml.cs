/*
 * Lets the user look up users by department, a search-by choice, a search-at choice and a text
 * value, and shows the matches in a list view. The constructor stores the starting criteria,
 * Initialize gets the user manager and names the list view as the main list, LoadControlsData
 * fills the three combo boxes, and SetupControls copies the stored criteria into the controls and
 * runs one search. After that, each change to a control updates its criterion and searches again.
 * IsProcessing is raised around programmatic control updates so that the change handlers ignore
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Dictionary;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for UserAdvanceSearch.xaml
    /// </summary>
    public partial class UserAdvanceSearch : LorraniaSearchDialogUserControl
    {
        /// <summary>
        /// Set in Initialize, so SearchData cannot run before Initialize has been called.
        /// </summary>
        private IUserManager _userManager;

        public Department Department { get; set; }

        /// <summary>
        /// Typed view over the base dialog's SelectedData; the getter gives null when that value is
        /// not a User.
        /// </summary>
        public User SelectedUser
        {
            get { return SelectedData as User; }
            set { SelectedData = value; }
        }

        /// <summary>
        /// Typed view over SelectedDataList; the getter gives null unless the stored list is
        /// exactly an ObservableCollection of User.
        /// </summary>
        public ObservableCollection<User> SelectedUsers
        {
            get { return SelectedDataList as ObservableCollection<User>; }
            set { SelectedDataList = value; }
        }

        public UserAdvanceSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The criteria are stored before InitializeComponent, so they are already set when
        /// SetupControls later copies them into the controls.
        /// </summary>
        public UserAdvanceSearch(Department currentDepartment, int searchBy, int searchAt, string searchValue, bool multiSelect)
        {
            Department = currentDepartment;
            SearchBy = searchBy;
            SearchAt = searchAt;
            SearchValue = searchValue;
            MultiSelect = multiSelect;

            InitializeComponent();
        }

        public override void Initialize()
        {
            // The manager must be fetched before base.Initialize runs, since the base may go on to
            // trigger searches that use it.
            this._userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            MainListControl = userListListView;

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            //Get data for department combobox
            LoadDepartmentComboBoxData();

            //Get data for searchby combobox
            LoadSearchByComboBoxData();

            //Get data for searchAt combobox
            LoadSearchAtComboBoxData();

            base.LoadControlsData();
        }

        private void LoadDepartmentComboBoxData()
        {
            IsProcessing = true;

            // The department combo has no SelectedValuePath, so its SelectedValue is the
            // Department object itself; SetupControls and the selection handler depend on this.
            GenericUtil<Department>.LoadComboBoxCachedData(CachedData.DepartmentFromCurrentDivisionList, new ComboBox[] { departmentComboBox.ComboBox });
            departmentComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        private void LoadSearchByComboBoxData()
        {
            IsProcessing = true;

            // Clearing ItemsSource first makes the combo rebind even when the dictionary returns
            // an equal source.
            searchByComboBox.ComboBox.ItemsSource = null;
            searchByComboBox.ComboBox.ItemsSource = SearchDictionary.SearchBy();
            searchByComboBox.DisplayMemberPath = "Value";
            // With Key as the value path, SelectedValue holds the key, which the selection handler
            // casts to int for SearchBy.
            searchByComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        private void LoadSearchAtComboBoxData()
        {
            IsProcessing = true;

            searchAtComboBox.ComboBox.ItemsSource = null;
            searchAtComboBox.ComboBox.ItemsSource = SearchDictionary.SearchAt();
            searchAtComboBox.DisplayMemberPath = "Value";
            searchAtComboBox.ComboBox.SelectedValuePath = "Key";

            IsProcessing = false;
        }

        protected override void SetMainButtonsStatus()
        {
            if (MultiSelect == true)
            {
                if (userListListView.SelectedItem != null)
                {
                    selectButton.IsEnabled = true;
                }
                else
                {
                    selectButton.IsEnabled = false;
                }
            }
            else
            {
                if (userListListView.SelectedItems.Count > 0)
                {
                    selectButton.IsEnabled = true;
                }
                else
                {
                    selectButton.IsEnabled = false;
                }
            }
        }

        protected override void SetupControls()
        {
            IsProcessing = true;

            // All four assignments happen while IsProcessing is true, so the change handlers
            // return early. Without that, one criterion could be searched before the others are
            // set, and the search could run up to four times.
            departmentComboBox.ComboBox.SelectedValue = Department;
            searchByComboBox.ComboBox.SelectedValue = SearchBy;
            searchAtComboBox.ComboBox.SelectedValue = SearchAt;
            searchValueTextBox.Text = SearchValue;

            IsProcessing = false;

            // One explicit search with the full starting criteria replaces the searches that the
            // suppressed handlers would have started.
            Search();

            departmentComboBox.Focus();
        }

        protected override object SearchData()
        {
            object resultData = null;

            // An empty value skips the query, so resultData stays null and LoadMainListControlData
            // leaves the list empty. A text box holding only spaces ends up here too, because the
            // handler trims the text.
            if (SearchValue.Length > 0)
            {
                List<User> users = _userManager.FindByCondition(Department, SearchBy, SearchAt, SearchValue);

                if (users != null)
                {
                    // Wrapped in an ObservableCollection of User because that is the only type
                    // LoadMainListControlData accepts; any other result would leave the list
                    // empty.
                    resultData = new ObservableCollection<User>(users);
                }
            }

            return resultData;
        }

        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;

            // Cleared first so that a null or unexpected result shows an empty list instead of the
            // previous matches.
            userListListView.ItemsSource = null;

            ObservableCollection<User> users = resultData as ObservableCollection<User>;

            if (users != null)
            {
                userListListView.ItemsSource = users;
            }

            SetupMainListControl();

            IsProcessing = false;
        }

        private void SetupMainListControl()
        {
            // A new GridView is built on every load. The three columns are inserted at positions
            // 0, 1 and 2 and bind to FirstName, LastName and Title.
            GridView gridViewLayout = new GridView();
            gridViewLayout.AllowsColumnReorder = true;

            gridViewLayout.Columns.Clear();
            int columnPos = 0;

            GridViewColumn gridColumn;

            gridColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Grid, LorraniaGUILanguage.GetGUIText("Common", "FirstName"), TextAlignment.Center, "FirstName", TextAlignment.Left, null, double.NaN);
            gridViewLayout.Columns.Insert(columnPos, gridColumn);
            columnPos++;

            gridColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Grid, LorraniaGUILanguage.GetGUIText("Common", "LastName"), TextAlignment.Center, "LastName", TextAlignment.Left, null, double.NaN);
            gridViewLayout.Columns.Insert(columnPos, gridColumn);
            columnPos++;

            gridColumn = Setup.Setup.AddListViewTextColumn(ColumnMode.Grid, LorraniaGUILanguage.GetGUIText("Common", "Title"), TextAlignment.Center, "Title", TextAlignment.Left, null, double.NaN);
            gridViewLayout.Columns.Insert(columnPos, gridColumn);
            columnPos++;

            userListListView.View = gridViewLayout;
        }

        private void DepartmentComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // Gives null if nothing is selected; that null is passed straight to FindByCondition.
            Department = departmentComboBox.ComboBox.SelectedValue as Department;

            Search();
        }

        private void SearchByComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchByComboBox.ComboBox.SelectedValue != null)
            {
                // Unboxes the dictionary key, so the key must be a boxed int or this cast throws.
                // No selection resets SearchBy to 0.
                SearchBy = (int)searchByComboBox.ComboBox.SelectedValue;
            }
            else
            {
                SearchBy = 0;
            }

            Search();
        }

        private void SearchAtComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            if (searchAtComboBox.ComboBox.SelectedValue != null)
            {
                // Same unboxing rule as SearchBy; a missing selection sets SearchAt to 0.
                SearchAt = (int)searchAtComboBox.ComboBox.SelectedValue;
            }
            else
            {
                SearchAt = 0;
            }

            Search();
        }

        private void SearchValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsProcessing)
            {
                return;
            }

            // The text is trimmed, so "  ann " searches for "ann". Each keystroke starts a new
            // search.
            SearchValue = searchValueTextBox.Text.Trim();

            Search();
        }
    }
}
