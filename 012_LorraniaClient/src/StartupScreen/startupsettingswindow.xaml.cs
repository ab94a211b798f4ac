/*
 * Lets the current user arrange their startup widgets on a paged layout with three columns.
 * Initialize gets the user and widget managers. LoadControlsData then reads the user's widgets
 * into _listWidgets, shows them all in the main list sorted by OrderByText, and fills the three
 * column list boxes with the titles on the current page. Each handler that saves or deletes a
 * widget through the manager then runs the same two reloads, so the cached list and the column
 * boxes match the stored data again. Paging changes only _currentPage and redraws the column boxes
 * from the cached list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Controls;
using System.Collections.ObjectModel;

namespace Lorrania.Client.StartupScreen
{
    /// <summary>
    /// Interaction logic for StartupSettingsWindow.xaml
    /// </summary>
    public partial class StartupSettingsWindow : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {

        private IUserManager _userManager;
        private IUserStartupWidgetManager _userStartupWidgetManager;
        private IStartupWidgetManager _startupWidgetManager;
        /// <summary>
        /// Holds the current user's widgets, refilled by LoadMainListViewData. SetColumnListBoxes
        /// reads it, so it must be loaded first.
        /// </summary>
        private List<UserStartupWidget> _listWidgets;
        /// <summary>
        /// The page shown in the column boxes, starting at 1. PageButton_Click never lets it fall
        /// below 1 and sets no upper limit.
        /// </summary>
        private int _currentPage = 1;

        public StartupSettingsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes this maintenance page.
        /// </summary>
        public override void Initialize()
        {
            // The load and handler methods below call these managers, so they must be set here.
            _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            _userStartupWidgetManager = ManagerFactory.GetInstance().GetManager<IUserStartupWidgetManager>();
            base.Initialize();
        }

        /// <summary>
        /// Loads the maintenance controls data.
        /// </summary>
        protected override void LoadControlsData()
        {
            // The order matters: SetColumnListBoxes loops over _listWidgets, and this call is what
            // fills that list.
            LoadMainListViewData();
            SetColumnListBoxes();

            base.LoadControlsData();
        }

        private void LoadMainListViewData()
        {
            IsProcessing = true;

            _listWidgets = _userStartupWidgetManager.FindAllByUserId(UserContext.CurrentUser.Id);

            // Setting the source to null first drops the old binding before the new sorted
            // sequence is attached.
            mainListView.ItemsSource = null;
            var objectsIds = new ObservableCollection<UserStartupWidget>(_listWidgets);
            // Rows appear in OrderByText order, not in the order the manager returned them.
            mainListView.ItemsSource = objectsIds.OrderBy(item => item.OrderByText);
            mainListView.DisplayMemberPath = "Title";

            IsProcessing = false;
        }

        private void SetColumnListBoxes()
        {
            this.col1ListBox.Items.Clear();
            this.col2ListBox.Items.Clear();
            this.col3ListBox.Items.Clear();

            // A widget shows up only if its Page equals _currentPage and its Col is 1, 2 or 3. For
            // example, a widget with Page 2 and Col 1 is skipped while page 1 is shown.
            foreach (var item in _listWidgets)
            {
                //filter by current page
                if (item.Page == this._currentPage)
                {
                    if (item.Col == 1)
                    {
                        this.col1ListBox.Items.Add(item.Title);
                    }

                    if (item.Col == 2)
                    {
                        this.col2ListBox.Items.Add(item.Title);
                    }

                    if (item.Col == 3)
                    {
                        this.col3ListBox.Items.Add(item.Title);
                    }
                }
            }
        }

        /// <summary>
        /// Setups the main list control.
        /// This method can be overriden to setup specific controls, instead of the more generic TreeView.
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Builds four fixed columns bound to Title, Page, Col and Row. Their headers are
            // localized texts from the "Common" section. Titles are left-aligned and the numbers
            // are centered.
            GridView gridView = new GridView();
            gridView.AllowsColumnReorder = true;
            gridView.Columns.Clear();

            GridViewColumn gvc = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Title"), System.Windows.TextAlignment.Center, "Title", System.Windows.TextAlignment.Left);
            gridView.Columns.Insert(0, gvc);
            gvc = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Page"), System.Windows.TextAlignment.Center, "Page", System.Windows.TextAlignment.Center);
            gridView.Columns.Insert(1, gvc);
            gvc = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Column"), System.Windows.TextAlignment.Center, "Col", System.Windows.TextAlignment.Center);
            gridView.Columns.Insert(2, gvc);
            gvc = Setup.Setup.AddListViewTextColumn(ColumnMode.Fixed, LorraniaGUILanguage.GetGUIText("Common", "Row"), System.Windows.TextAlignment.Center, "Row", System.Windows.TextAlignment.Center);
            gridView.Columns.Insert(3, gvc);

            this.mainListView.View = gridView;
        }

        private void addToColumnButton_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no row is selected.
            if (mainListView.SelectedIndex < 0)
            {
                return;
            }

            var userStartupWidget = mainListView.SelectedItem as UserStartupWidget;

            // Fetches a fresh copy by Id, so the edit is made on the stored widget rather than on
            // the object bound to the list.
            userStartupWidget = _userStartupWidgetManager.FindById(userStartupWidget.Id);
            userStartupWidget.Page = _currentPage;
            // If the sender is none of the three add buttons, only Page changes, but the widget is
            // still saved.
            if (sender.Equals(add1Button))
            {
                userStartupWidget.Col = 1;
                // Row becomes the number of titles already in that column on this page, which puts
                // the widget at the end. For example, if column 1 shows 3 titles, Row is set to 3.
                userStartupWidget.Row = this.col1ListBox.Items.Count;
            }
            else if (sender.Equals(add2Button))
            {
                userStartupWidget.Col = 2;
                userStartupWidget.Row = this.col2ListBox.Items.Count;
            }
            else if (sender.Equals(add3Button))
            {
                userStartupWidget.Col = 3;
                userStartupWidget.Row = this.col3ListBox.Items.Count;
            }

            userStartupWidget.IsChanged = true;
            _userStartupWidgetManager.Save(userStartupWidget);

            LoadMainListViewData();
            SetColumnListBoxes();
        }

         private void PageButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender.Equals(prevPageButton))
            {
                // Previous stops at page 1: from page 1 it stays 1. Next always adds one.
                _currentPage = _currentPage > 1 ? _currentPage - 1 : 1;
            }

            if (sender.Equals(nextPageButton))
            {
                _currentPage = _currentPage + 1;
            }


            // Only the column boxes are redrawn; the main list already shows widgets from every
            // page.
            pageTextBox.Text = _currentPage.ToString();
            SetColumnListBoxes();

        }

        private void removeWidgetButton_Click(object sender, RoutedEventArgs e)
        {
            if (mainListView.SelectedIndex < 0)
            {
                return;
            }

            var userStartupWidget = mainListView.SelectedItem as UserStartupWidget;
        
            // Deletes the selected list item itself; unlike the add-to-column path, it is not
            // fetched again by Id first.
            _userStartupWidgetManager.Delete(userStartupWidget);

            LoadMainListViewData();
            SetColumnListBoxes();
        }

        private void addWidgetButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing null opens the dialog for a new widget. A null result means the dialog was
            // left without one, so nothing is saved.
            var userStartupWidget = UIManager.UIManager.ShowStartupSettingsAddWidgetDialog(null);
            if (userStartupWidget != null)
            {
                // Gives the widget the current user as owner when the dialog did not set a User.
                if (userStartupWidget.User == null)
                {
                    userStartupWidget.User = _userManager.FindById(UserContext.CurrentUser.Id);
                }
                _userStartupWidgetManager.Save(userStartupWidget);
                LoadMainListViewData();
                SetColumnListBoxes();
            }
        }

        private void mainListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (mainListView.SelectedItem == null || mainListView.SelectedIndex < 0)
            {
                return;
            }

            var userStartupWidget = mainListView.SelectedItem as UserStartupWidget;

            // Opens the same dialog with the selected widget so it can be edited. Unlike the add
            // path, the result is marked IsChanged before it is saved.
            var userStartupWidgetResult = UIManager.UIManager.ShowStartupSettingsAddWidgetDialog(userStartupWidget);
            if (userStartupWidgetResult != null)
            {
                if (userStartupWidgetResult.User == null)
                {
                    userStartupWidgetResult.User = _userManager.FindById(UserContext.CurrentUser.Id);
                }
                userStartupWidgetResult.IsChanged = true;
                _userStartupWidgetManager.Save(userStartupWidgetResult);
                LoadMainListViewData();
                SetColumnListBoxes();
            }
        }

    }
}
