/*
 * A query window that searches activity log entries by a user range and a date range, shows each
 * result in its own dockable grid tab, prints the selected tab as a report, and saves, reloads or
 * deletes named filter presets. Control values flow into _searchCriteria through SetCriteria or
 * SetCriteriaForSearchSave, then either to the item query manager for a search or into a
 * ReportFilterCriteria record through SetFilterCriteria for storage. Picking a preset runs the
 * reverse path: its stored strings are parsed back into _searchCriteria and pushed to the controls
 * by SetFilterForm. FilterCriteria, _searchCriteria, DockWindows and CloseChildWindow are shared
 * across these paths, so a method that resets one of them affects the others.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Maintenance.Report.Design;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Query.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfDock;
using DevComponents.WpfRibbon;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ActivityLogReportMaintenance.xaml
    /// </summary>
    public partial class ActivityLogReportMaintenance : LorraniaQueryWindowUserControl
    {
        #region Declaration

        /// <summary>
        /// Query manager that runs the activity search in SearchData.
        /// </summary>
        private IItemQueryManager _itemQueryManager;
        /// <summary>
        /// Loads, saves and deletes the filter presets listed in the predefined criteria combo box.
        /// </summary>
        private IReportFilterCriteriaManager _reportFilterCriterialManager;
        /// <summary>
        /// Collection bound to the predefined criteria combo box; Save, SaveAs and DeleteCriteria
        /// edit it in place so the combo box updates without a reload.
        /// </summary>
        private ObservableCollection<ReportFilterCriteria> _reportFilterCriteria;
        /// <summary>
        /// Working criteria object that carries values between the controls, the query manager and
        /// a saved preset.
        /// </summary>
        private ActivityLogReportSearchCriteria _searchCriteria;
        /// <summary>
        /// Dock width remembered when the search pane collapses, so expanding it again can restore
        /// that width.
        /// </summary>
        private double _oldDockSize;
        /// <summary>
        /// Looks up the report type record by code when a preset is stored.
        /// </summary>
        private IReportTypeManager _reportTypeManager;

        #endregion

        #region CustomMethod

        public ActivityLogReportMaintenance()
            : base()
        {
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The three managers are fetched and the module, permission and report group codes are
            // assigned before base.Initialize is called; keep that order when adding setup here.
            _reportFilterCriterialManager = ManagerFactory.GetInstance().GetManager<IReportFilterCriteriaManager>();
            _itemQueryManager = ManagerFactory.GetInstance().GetManager<IItemQueryManager>();
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            MaintenanceModuleCode = "105";
            MaintenanceModulePermissionCode = "105001";
            ReportGroupCode = "001";
            base.Initialize();

            //Initalize Search Criteria
            _searchCriteria = new ActivityLogReportSearchCriteria();
            // ResetAll gives the criteria a known empty state before any control or preset writes
            // to it.
            _searchCriteria.ResetAll();

            //Initialize Filter Criteria
            FilterCriteria = new ReportFilterCriteria();

            //Set Defaults
            SetControlDefaultValues();
        }

        /// <summary>
        /// Fills the user combo boxes and the preset list before the base class loads the rest of
        /// the control data.
        /// </summary>
        protected override void LoadControlsData()
        {
            LoadUserComboBoxes();

            LoadPredefinedCriteriaComboBoxesData(); //Predefined Criteria

            base.LoadControlsData();
        }

        /// <summary>
        /// Binds both user combo boxes to the cached users of the current division, sorted by first
        /// name and showing the full name.
        /// </summary>
        private void LoadUserComboBoxes()
        {
            //Load User Combo Box Cached Data
            var comboBoxes = new System.Windows.Controls.ComboBox[2] { this.userFromComboBox.ComboBox, this.userToComboBox.ComboBox };
            // The From and To boxes share one cached source, so their SelectedIndex values refer
            // to the same ordering, which CorrectSearchData depends on.
            GenericUtil<User>.LoadComboBoxCachedData(CachedData.UserFromCurrentDivisionList, comboBoxes);

            //Sort
            userFromComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FirstName", ListSortDirection.Ascending));
            userFromComboBox.ComboBox.DisplayMemberPath = "FullName";
            userToComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("FirstName", ListSortDirection.Ascending));
            userToComboBox.ComboBox.DisplayMemberPath = "FullName";
        }

        #region Predefined Criteria Control
        /// <summary>
        /// Rebuilds the preset list for the current division and user; the list is cleared first,
        /// so it stays empty if the manager is missing or returns null.
        /// </summary>
        private void LoadPredefinedCriteriaComboBoxesData()
        {
            IsProcessing = true;

            predefinedCriterialComboBox.ItemsSource = null;

            if (_reportFilterCriterialManager != null)
            {
                // The same report type code is used by CreateReport and SetFilterCriteria, so a
                // preset saved here is found again by this query.
                List<ReportFilterCriteria> reportFilterCriterias = _reportFilterCriterialManager.FindByCondition("001001", Convert.ToInt32(this.UserContext.CurrentDivision.Id), Convert.ToInt32(this.UserContext.CurrentUser.Id));
                if (reportFilterCriterias != null)
                {
                    _reportFilterCriteria = new ObservableCollection<ReportFilterCriteria>(reportFilterCriterias);

                    predefinedCriterialComboBox.ItemsSource = _reportFilterCriteria;
                    predefinedCriterialComboBox.DisplayMemberPath = "ReportFilterName";

                    // Sorting is by preset name, so the display order does not follow the insert
                    // position used in Save.
                    predefinedCriterialComboBox.Sort("ReportFilterName", ListSortDirection.Ascending);
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Turns the chosen preset into a new _searchCriteria and shows it in the controls; a null
        /// selection, as set by DeleteCriteria, does nothing.
        /// </summary>
        private void PredefinedCriterialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LorraniaComboBox cb = (LorraniaComboBox)e.OriginalSource;
            if (cb.SelectedItem != null)
            {
                FilterCriteria = cb.SelectedItem as ReportFilterCriteria;
                _searchCriteria = new ActivityLogReportSearchCriteria();
                _searchCriteria.ResetAll();

                try
                {
                    // Any failure below, such as a null key cast to int or a date string that
                    // cannot be parsed, is caught and shown in an error box instead of being
                    // rethrown.
                    _searchCriteria.ReportFilterCriteriaPK = FilterCriteria.ReportFilterCriteriaPK;
                    _searchCriteria.FilterName = FilterCriteria.ReportFilterName;
                    _searchCriteria.DivisionPK = (int)FilterCriteria.DivisionFK;
                    _searchCriteria.ReportTypePK = (int)FilterCriteria.ReportTypeFK;
                    _searchCriteria.PublicSearch = (bool)FilterCriteria.PublicFlag;
                    _searchCriteria.UserPK = (int)FilterCriteria.UserFK;
                    // Criteria01 and Criteria02 hold user ids as text, as written by
                    // SetFilterCriteria; Convert.ToInt32 turns a null id into 0, and an id with no
                    // matching user leaves the user as null.
                    _searchCriteria.UserFrom = CachedData.UserList.Where(u => u.Id == System.Convert.ToInt32(FilterCriteria.Criteria01)).FirstOrDefault();
                    _searchCriteria.UserTo = CachedData.UserList.Where(u => u.Id == System.Convert.ToInt32(FilterCriteria.Criteria02)).FirstOrDefault();
                    // Criteria03 and Criteria04 hold dates as text; Convert.ToDateTime returns
                    // DateTime.MinValue for null, and SetFilterForm then clears the date picker.
                    _searchCriteria.DateRangeFrom = System.Convert.ToDateTime(FilterCriteria.Criteria03);
                    _searchCriteria.DateRangeTo = System.Convert.ToDateTime(FilterCriteria.Criteria04);

                    // Only after every field parses are the controls updated, so a preset that
                    // fails leaves the form as it was.
                    SetFilterForm();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToOpenReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                }
            }
        }
        #endregion

        /// <summary>
        /// Defaults: no replace, no preset selected, no users, and a date range from one month
        /// before today up to today.
        /// </summary>
        protected override void SetControlDefaultValues()
        {
            replaceCurrentWindowCheckBox.IsChecked = false;
            predefinedCriterialComboBox.SelectedItem = null;
            userFromComboBox.ComboBox.SelectedIndex = -1;
            userToComboBox.ComboBox.SelectedIndex = -1;
            dateRangePicker.StartDate = DateTime.Today.AddMonths(-1);
            dateRangePicker.EndDate = DateTime.Today;
        }

        /// <summary>
        /// Closes the window unless the access privilege is exactly true; a null privilege also
        /// closes it.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (this.MaintenancePermission.AccessPrivilege != true || !this.MaintenancePermission.AccessPrivilege.HasValue)
            {
                CloseWindow();
            }
        }

        /// <summary>
        /// Print works on the selected result tab, so it is enabled only while at least one result
        /// tab exists.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            printButton.IsEnabled = this.mainDockWindowGroup.Items.Count > 0;
        }
        #endregion

        #region Search
        /// <summary>
        /// Builds the criteria from the controls and returns the matching activity log list from
        /// the query manager.
        /// </summary>
        protected override object SearchData()
        {
            SetCriteria();

            return _itemQueryManager.FindByActivity(_searchCriteria);
        }

        /// <summary>
        /// Rebuilds _searchCriteria from the controls for a search, keeping the current filter name
        /// and widening the end date by one day.
        /// </summary>
        private void SetCriteria()
        {
            CorrectSearchData();
            // ResetAll would clear the filter name, so it is saved here and put back after the
            // reset.
            string filterName = _searchCriteria.FilterName;
            _searchCriteria.ResetAll();
            _searchCriteria.FilterName = filterName;
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;

            // Users are copied only when From has a selection; CorrectSearchData has already
            // copied From into an empty To.
            if (userFromComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.UserFrom = userFromComboBox.ComboBox.SelectedItem as User;
                _searchCriteria.UserTo = userToComboBox.ComboBox.SelectedItem as User;
            }

            // Only the start date is checked here; the end date is cast with no null check.
            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = (DateTime)dateRangePicker.StartDate;
                _searchCriteria.DateRangeTo = (DateTime)dateRangePicker.EndDate;
            }


            // The form is refreshed before the extra day is added, so the date picker keeps
            // showing the date the user picked.
            SetFilterForm();
            if (_searchCriteria.DateRangeTo != DateTime.MaxValue)
            {
                // Adding one day lets entries from anywhere in the end day match; an end date at
                // midnight becomes midnight of the next day. DateTime.MaxValue is skipped because
                // adding a day to it would throw.
                _searchCriteria.DateRangeTo = _searchCriteria.DateRangeTo.AddDays(1);
            }
        }

        /// <summary>
        /// Writes _searchCriteria back into the controls; a DateRangeFrom of DateTime.MinValue
        /// means no range and clears both dates.
        /// </summary>
        protected override void SetFilterForm()
        {
            userFromComboBox.ComboBox.SelectedItem = _searchCriteria.UserFrom;
            userToComboBox.ComboBox.SelectedItem = _searchCriteria.UserTo;
            if (_searchCriteria.DateRangeFrom != DateTime.MinValue)
            {
                dateRangePicker.StartDate = _searchCriteria.DateRangeFrom;
                dateRangePicker.EndDate = _searchCriteria.DateRangeTo;
            }
            else
            {
                dateRangePicker.StartDate = null;
                dateRangePicker.EndDate = null;
            }

            publicCheckBox.IsChecked = _searchCriteria.PublicSearch;

            //Set Filter Name
            FilterName = _searchCriteria.FilterName;
        }


        /// <summary>
        /// Shows the search result in a new grid tab and records the tab in DockWindows, either
        /// appending it or replacing an existing entry to match the replace check box.
        /// </summary>
        protected override void DisplayResult(object resultData)
        {
            List<ActivityLog> activityLogs = resultData as List<ActivityLog>;
            ObservableCollection<ActivityLog> displayData = new ObservableCollection<ActivityLog>(activityLogs);
            DockWindow = ShowDockWindow(displayData);
            // The closing handler is attached to each result tab so that closing one tab only
            // removes that tab.
            DockWindow.Closing += new CancelSourceRoutedEventHandler(DockWindow_Closing);

            // DockWindows is kept in step with what ShowDockWindow did to the dock group, so the
            // same replace check decides both.
            if (!replaceCurrentWindowCheckBox.IsChecked.Value)
            {
                DockWindows.Add(DockWindow);
            }
            else
            {
                //Find Currently Active Window
                int index = -1;
                // Finds the first tab in the list that is marked as selected.
                for (int i = 0; i < DockWindows.Count; i++)
                {
                    if (DockWindows[i].IsSelected)
                    {
                        index = i;
                        break;
                    }
                }

                //If found
                if (index != -1)
                {
                    // Replacing at the same index keeps the order of the list the same as the
                    // order of the tabs.
                    DockWindows.RemoveAt(index);
                    DockWindows.Insert(index, DockWindow);
                }
                //Else
                else
                {
                    // With no selected entry, the last entry is replaced; with an empty list, the
                    // new tab is added.
                    if (DockWindows.Count > 0)
                    {
                        index = DockWindows.Count - 1;
                        DockWindows.RemoveAt(index);
                        DockWindows.Insert(index, DockWindow);
                    }
                    else
                    {
                        DockWindows.Add(DockWindow);
                    }
                }
            }

            SetMainButtonsStatus();
        }

        /// <summary>
        /// Handles the closing of one result tab: it sets CloseChildWindow so that CanClose only
        /// clears the flag, removes the tab from the group and selects the tab before it.
        /// </summary>
        private void DockWindow_Closing(object sender, CancelSourceRoutedEventArgs e)
        {
            CloseChildWindow = true;
            DockWindow = sender as LorraniaDockWindow;
            int index = mainDockWindowGroup.Items.IndexOf(DockWindow);
            if (index >= 0)
            {
                mainDockWindowGroup.Items.RemoveAt(index);
                // Example: closing the tab at index 2 removes it and selects index 1; closing
                // index 0 gives -1, which the next check changes to 0.
                index--;
            }
            if (index < 0)
            {
                index = 0;
            }
            mainDockWindowGroup.SelectedIndex = index;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Builds a grid of six read-only columns over the result, wraps it in a closable tab, puts
        /// the tab in the dock group and selects it.
        /// </summary>
        private LorraniaDockWindow ShowDockWindow(ObservableCollection<ActivityLog> displayData)
        {
            //Create Grid
            LorraniaDataGrid lorraniaDataGrid = new LorraniaDataGrid();
            // Each column reorder saves the grid's user preferences, which LoadUserPreferences
            // below reads back.
            lorraniaDataGrid.ColumnDisplayIndexChanged += new EventHandler<DataGridColumnEventArgs>(DataGrid_ColumnDisplayIndexChanged);
            lorraniaDataGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            lorraniaDataGrid.VerticalAlignment = VerticalAlignment.Stretch;
            lorraniaDataGrid.Margin = new Thickness(10, 10, 10, 10);
            lorraniaDataGrid.ItemsSource = displayData;

            lorraniaDataGrid.Columns.Clear();
            // Counter that places each column after the one before it, so the order here is the
            // order on screen before preferences apply.
            int cttr = 0;
            //FirstName
            LorraniaDataGridTextColumn firstNameColumn = new LorraniaDataGridTextColumn();
            firstNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "FirstName"));
            firstNameColumn.ColumnMode = ColumnMode.NonFilter;
            firstNameColumn.Binding = new System.Windows.Data.Binding("User.FirstName");
            firstNameColumn.Width = DataGridLength.Auto;
            lorraniaDataGrid.Columns.Insert(cttr, firstNameColumn);
            cttr++;
            //LastName
            LorraniaDataGridTextColumn LastNameColumn = new LorraniaDataGridTextColumn();
            LastNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LastName"));
            LastNameColumn.ColumnMode = ColumnMode.NonFilter;
            LastNameColumn.Binding = new System.Windows.Data.Binding("User.LastName");
            LastNameColumn.Width = DataGridLength.Auto;
            lorraniaDataGrid.Columns.Insert(cttr, LastNameColumn);
            cttr++;
            //Date
            LorraniaDataGridTextColumn DateStampColumn = new LorraniaDataGridTextColumn();
            DateStampColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            DateStampColumn.ColumnMode = ColumnMode.NonFilter;
            DateStampColumn.Binding = new System.Windows.Data.Binding("DateStamp");
            DateStampColumn.Width = DataGridLength.Auto;
            lorraniaDataGrid.Columns.Insert(cttr, DateStampColumn);
            cttr++;
            //ActivityType
            LorraniaDataGridTextColumn activityTypeColumn = new LorraniaDataGridTextColumn();
            activityTypeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ActivityType"));
            activityTypeColumn.ColumnMode = ColumnMode.NonFilter;
            activityTypeColumn.Binding = new System.Windows.Data.Binding("ActivityLogType.Description");
            activityTypeColumn.Width = DataGridLength.Auto;
            lorraniaDataGrid.Columns.Insert(cttr, activityTypeColumn);
            cttr++;
            //OldValColumn
            LorraniaDataGridDecimalColumn OldValColumn = new LorraniaDataGridDecimalColumn();
            OldValColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("ActivityLogReport", "OldValColumnHeader"));
            OldValColumn.ColumnMode = ColumnMode.NonFilter;
            OldValColumn.Binding = new System.Windows.Data.Binding("OldVal");
            OldValColumn.Width = DataGridLength.Auto;
            lorraniaDataGrid.Columns.Insert(cttr, OldValColumn);
            cttr++;
            //Comment
            LorraniaDataGridDecimalColumn NewValColumn = new LorraniaDataGridDecimalColumn();
            NewValColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Comment"));
            NewValColumn.ColumnMode = ColumnMode.NonFilter;
            NewValColumn.Binding = new System.Windows.Data.Binding("Comment");
            NewValColumn.Width = DataGridLength.Auto;
            lorraniaDataGrid.Columns.Insert(cttr, NewValColumn);
            cttr++;

            // The grid name is set before the preferences are loaded, so this line must stay above
            // LoadUserPreferences.
            lorraniaDataGrid.Name = "ActivityLogReport";
            lorraniaDataGrid.LoadUserPreferences();

            LorraniaGrid lorraniaGrid = new LorraniaGrid();
            lorraniaGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            lorraniaGrid.VerticalAlignment = VerticalAlignment.Stretch;
            lorraniaGrid.Children.Add(lorraniaDataGrid);
            Grid.SetColumn(lorraniaDataGrid, 0);
            Grid.SetRow(lorraniaDataGrid, 0);

            LorraniaContentControl lorraniaContentControl = new LorraniaContentControl();
            lorraniaContentControl.Content = lorraniaGrid;

            LorraniaDockWindow dockWindowControl = new LorraniaDockWindow()
            {
                CloseButtonVisibility = Visibility.Visible,
                Header = LorraniaGUILanguage.GetGUIText("Common", "Result"),
                Content = lorraniaContentControl
            };

            // A new tab is appended unless replace is checked and the group already has tabs; in
            // that case it takes the place of the selected tab.
            if (!replaceCurrentWindowCheckBox.IsChecked.Value || mainDockWindowGroup.Items.Count == 0)
            {
                mainDockWindowGroup.Items.Add(dockWindowControl);
            }
            else
            {
                int selectedIndex = mainDockWindowGroup.SelectedIndex;
                mainDockWindowGroup.Items.RemoveAt(selectedIndex);
                mainDockWindowGroup.Items.Insert(selectedIndex, dockWindowControl);
            }

            // The group and its split panel may start collapsed; both are shown as soon as the
            // first result exists.
            if (mainDockWindowGroup.Visibility == Visibility.Collapsed)
            {
                mainDockWindowGroup.Visibility = Visibility.Visible;
            }

            LorraniaSplitPanel lorraniaSplitPanel = mainDockWindowGroup.Parent as LorraniaSplitPanel;
            if (lorraniaSplitPanel != null && lorraniaSplitPanel.Visibility == Visibility.Collapsed)
            {
                lorraniaSplitPanel.Visibility = Visibility.Visible;
            }

            // Selecting and focusing the new tab makes it the target of
            // GetSelectedLorraniaDataGrid when printing.
            dockWindowControl.IsSelected = true;
            dockWindowControl.FocusContent();

            return dockWindowControl;
        }

        /// <summary>
        /// Closes the result tabs when the whole window closes; when the flag set in
        /// DockWindow_Closing is raised, it only clears the flag. It always returns true.
        /// </summary>
        protected override bool CanClose()
        {
            if (!CloseChildWindow)
            {
                List<LorraniaDockWindow> dockWindowControlsToBeRemoved = new List<LorraniaDockWindow>();
                LorraniaDockWindow mainDockWindowControl = null;
                int dockWindowControlCount = DockWindows.Count;
                for (int i = 0; i < dockWindowControlCount; i++)
                {
                    LorraniaDockWindow dockWindowControl = DockWindows[i];
                    // A tab whose parent is not a dock window group is closed in the first pass;
                    // of the tabs still in a group, only the last one found is closed, after that
                    // pass.
                    LorraniaDockWindowGroup dockWindowGroup = dockWindowControl.ParentGroup as LorraniaDockWindowGroup;
                    if (dockWindowGroup == null)
                    {
                        dockWindowControlsToBeRemoved.Add(dockWindowControl);
                    }
                    else
                    {
                        mainDockWindowControl = dockWindowControl;
                    }
                }
                dockWindowControlCount = dockWindowControlsToBeRemoved.Count;
                for (int i = 0; i < dockWindowControlCount; i++)
                {
                    LorraniaDockWindow dockWindowControl = dockWindowControlsToBeRemoved[i];
                    dockWindowControl.Close();
                }
                if (mainDockWindowControl != null)
                {
                    mainDockWindowControl.Close();
                }
            }
            else
            {
                CloseChildWindow = false;
            }

            return true;
        }

        /// <summary>
        /// Saves the grid's column layout each time a column is moved, under the name given in
        /// ShowDockWindow.
        /// </summary>
        private void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            LorraniaDataGrid currentGrid = sender as LorraniaDataGrid;
            currentGrid.SaveUserPreferences();
        }

        #endregion

        #region Report
        /// <summary>
        /// Returns the activity log report only for the matching report type code; a null division,
        /// a null template or any other code gives null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = null;

            if (reportDivision != null)
            {
                BusinessObjects.Report reportTemplate = reportDivision.Report;
                if (reportTemplate != null)
                {
                    ReportType reportType = reportTemplate.ReportType;
                    switch (reportType.Code)
                    {
                        case "001001":
                            report = new ActivtyLogReport();
                            break;
                    }
                }
            }

            return report;
        }

        /// <summary>
        /// The report prints the rows of the selected result tab and does not run the query again.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            return GetCurrentDataTable(reportDivision);
        }

        /// <summary>
        /// Returns the selected tab's bound collection, or null when no grid tab is selected or its
        /// source is not an activity log collection.
        /// </summary>
        private object GetCurrentDataTable(ReportDivision reportDivision)
        {
            LorraniaDataGrid currentgrid = GetSelectedLorraniaDataGrid();
            if (currentgrid == null)
            {
                return null;
            }

            ObservableCollection<ActivityLog> currentDisplayData = currentgrid.ItemsSource as ObservableCollection<ActivityLog>;

            return currentDisplayData;
        }

        protected override void SetReportParameters(LorraniaReport report)
        {
            //No Parameters to set
        }

        /// <summary>
        /// While the search pane is collapsed, a change in width that does not match the stored
        /// size is taken as the user dragging the dock; the new size is stored and the pane is
        /// expanded.
        /// </summary>
        private void NavigationPane_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!this.searchCriteriaNavigationPane.IsExpanded)
            {
                if (e.PreviousSize.Width != _oldDockSize) //Navigation pane was just resized
                {
                    _oldDockSize = DockSite.GetDockSize(navigationPane);
                    this.searchCriteriaNavigationPane.IsExpanded = true;
                }
            }
        }

        private void SearchCriteriaNavigationPane_Collapsed(object sender, RoutedEventArgs e)
        {
            _oldDockSize = DockSite.GetDockSize(navigationPane);
            // Stores the current width, then shrinks the dock to the collapsed pane width plus 8.
            DockSite.SetDockSize(navigationPane, (this.searchCriteriaNavigationPane.CollapsedWidth + 8));
        }

        private void SearchCriteriaNavigationPane_Expanded(object sender, RoutedEventArgs e)
        {
            // Restores the width stored on collapse plus 8.
            DockSite.SetDockSize(navigationPane, (_oldDockSize + 8));
        }
        #endregion

        #region HelperMethod
        /// <summary>
        /// Opens or closes both criteria sections together.
        /// </summary>
        protected override void SetExpansion(bool p)
        {
            usersExpander.IsExpanded = p;
            dateExpander.IsExpanded = p;
        }

        /// <summary>
        /// Normalizes the user range by position in the sorted list: an empty To takes From, and a
        /// reversed range is swapped.
        /// </summary>
        protected override void CorrectSearchData()
        {
            if (userToComboBox.ComboBox.SelectedIndex == -1)
            {
                userToComboBox.ComboBox.SelectedIndex = userFromComboBox.ComboBox.SelectedIndex;
            }

            // Example: From at index 5 and To at index 2 become From 2 and To 5. With nothing
            // selected, both stay -1 and nothing changes.
            if (userFromComboBox.ComboBox.SelectedIndex > userToComboBox.ComboBox.SelectedIndex)
            {
                int temp = userToComboBox.ComboBox.SelectedIndex;
                userToComboBox.ComboBox.SelectedIndex = userFromComboBox.ComboBox.SelectedIndex;
                userFromComboBox.ComboBox.SelectedIndex = temp;
            }
        }

        #endregion
        #region Save

        /// <summary>
        /// Saves the current preset: it asks for a name only when there is no preset or it is new,
        /// updates an existing preset in its current list position, and appends a new one.
        /// </summary>
        protected override void Save()
        {
            if (FilterCriteria == null || FilterCriteria.IsNew)
            {
                // A null name means the dialog was cancelled, and nothing is saved.
                string filterName = UIManager.UIManager.ShowNameDialog();
                if (filterName == null)
                {
                    return;
                }
                FilterCriteria = new ReportFilterCriteria();
                FilterCriteria.ReportFilterName = filterName;
            }

            // The criteria are rebuilt from the controls before they are copied into the preset.
            SetCriteriaForSearchSave();

            //Set Criteria
            FilterCriteria = SetFilterCriteria();

            //Save
            int tempIndex = -1;
            if (!FilterCriteria.IsNew)
            {
                FilterCriteria.IsChanged = true;
                // The index is taken before saving, so the reloaded object can take the old
                // object's place in the list.
                tempIndex = _reportFilterCriteria.IndexOf(FilterCriteria);
            }
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }
            // The preset is read back by Id after saving, so the list and combo box hold the
            // stored copy.
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            if (tempIndex > -1)
            {
                _reportFilterCriteria.RemoveAt(tempIndex);
                _reportFilterCriteria.Insert(tempIndex, FilterCriteria);
            }
            else
            {
                _reportFilterCriteria.Add(FilterCriteria);
            }
            // Setting the selection can raise SelectionChanged, which rebuilds _searchCriteria and
            // the form from the saved preset.
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Always stores the current controls as a new preset under a new name, leaving the preset
        /// that was selected unchanged.
        /// </summary>
        protected override void SaveAs()
        {
            string filterName = UIManager.UIManager.ShowNameDialog();
            if (filterName == null)
            {
                return;
            }
            FilterCriteria = new ReportFilterCriteria();
            FilterCriteria.ReportFilterName = filterName;

            SetCriteriaForSearchSave();

            //Set Criteria
            FilterCriteria = SetFilterCriteria();

            //Save
            if (!SaveReportFilterCriteriaData())
            {
                return;
            }
            FilterCriteria = _reportFilterCriterialManager.FindById(FilterCriteria.Id);
            _reportFilterCriteria.Add(FilterCriteria);
            predefinedCriterialComboBox.SelectedItem = FilterCriteria;
        }

        /// <summary>
        /// Fills _searchCriteria from the controls for storage; unlike SetCriteria, it does not
        /// keep the filter name, does not add a day to the end date, and accepts a missing end
        /// date.
        /// </summary>
        private void SetCriteriaForSearchSave()
        {
            CorrectSearchData();
            _searchCriteria.ResetAll();

            if (userFromComboBox.ComboBox.SelectedItem != null)
            {
                _searchCriteria.UserFrom = userFromComboBox.ComboBox.SelectedItem as User;
                _searchCriteria.UserTo = userToComboBox.ComboBox.SelectedItem as User;
            }

            if (dateRangePicker.StartDate != null)
            {
                _searchCriteria.DateRangeFrom = dateRangePicker.StartDate.Value;
                if (dateRangePicker.EndDate != null)
                {
                    _searchCriteria.DateRangeTo = dateRangePicker.EndDate.Value;
                }
            }
            _searchCriteria.PublicSearch = publicCheckBox.IsChecked.Value;

        }

        /// <summary>
        /// Copies _searchCriteria into FilterCriteria: user ids in columns 01 and 02, dates as text
        /// in 03 and 04, and every column from 05 to 60 set to empty.
        /// </summary>
        protected override ReportFilterCriteria SetFilterCriteria()
        {
            if (FilterCriteria == null)
            {
                FilterCriteria = new ReportFilterCriteria();
            }

            FilterCriteria.Division = UserContext.CurrentDivision;
            // The report type is looked up by the same code that
            // LoadPredefinedCriteriaComboBoxesData filters by.
            FilterCriteria.ReportType = _reportTypeManager.FindByCode("001001");
            FilterCriteria.User = UserContext.CurrentUser;
            FilterCriteria.PublicFlag = publicCheckBox.IsChecked.Value;
            FilterCriteria.Criteria01 = _searchCriteria.UserFrom == null ? null : _searchCriteria.UserFrom.Id.ToString();
            FilterCriteria.Criteria02 = _searchCriteria.UserTo == null ? null : _searchCriteria.UserTo.Id.ToString();
            // These strings are parsed back with Convert.ToDateTime when the preset is selected,
            // so the format written here must stay readable by that call.
            FilterCriteria.Criteria03 = _searchCriteria.DateRangeFrom.ToString();
            FilterCriteria.Criteria04 = _searchCriteria.DateRangeTo.ToString();
            FilterCriteria.Criteria05 = String.Empty;
            FilterCriteria.Criteria06 = String.Empty;
            FilterCriteria.Criteria07 = String.Empty;
            FilterCriteria.Criteria08 = String.Empty;
            FilterCriteria.Criteria09 = String.Empty;
            FilterCriteria.Criteria10 = String.Empty;
            FilterCriteria.Criteria11 = String.Empty;
            FilterCriteria.Criteria12 = String.Empty;
            FilterCriteria.Criteria13 = String.Empty;
            FilterCriteria.Criteria14 = String.Empty;
            FilterCriteria.Criteria15 = String.Empty;
            FilterCriteria.Criteria16 = String.Empty;
            FilterCriteria.Criteria17 = String.Empty;
            FilterCriteria.Criteria18 = String.Empty;
            FilterCriteria.Criteria19 = String.Empty;
            FilterCriteria.Criteria20 = String.Empty;
            FilterCriteria.Criteria21 = String.Empty;
            FilterCriteria.Criteria22 = String.Empty;
            FilterCriteria.Criteria23 = String.Empty;
            FilterCriteria.Criteria24 = String.Empty;
            FilterCriteria.Criteria25 = String.Empty;
            FilterCriteria.Criteria26 = String.Empty;
            FilterCriteria.Criteria27 = String.Empty;
            FilterCriteria.Criteria28 = String.Empty;
            FilterCriteria.Criteria29 = String.Empty;
            FilterCriteria.Criteria30 = String.Empty;
            FilterCriteria.Criteria31 = String.Empty;
            FilterCriteria.Criteria32 = String.Empty;
            FilterCriteria.Criteria33 = String.Empty;
            FilterCriteria.Criteria34 = String.Empty;
            FilterCriteria.Criteria35 = String.Empty;
            FilterCriteria.Criteria36 = String.Empty;
            FilterCriteria.Criteria37 = String.Empty;
            FilterCriteria.Criteria38 = String.Empty;
            FilterCriteria.Criteria39 = String.Empty;
            FilterCriteria.Criteria40 = String.Empty;
            FilterCriteria.Criteria41 = String.Empty;
            FilterCriteria.Criteria42 = String.Empty;
            FilterCriteria.Criteria43 = String.Empty;
            FilterCriteria.Criteria44 = String.Empty;
            FilterCriteria.Criteria45 = String.Empty;
            FilterCriteria.Criteria46 = String.Empty;
            FilterCriteria.Criteria47 = String.Empty;
            FilterCriteria.Criteria48 = String.Empty;
            FilterCriteria.Criteria49 = String.Empty;
            FilterCriteria.Criteria50 = String.Empty;
            FilterCriteria.Criteria51 = String.Empty;
            FilterCriteria.Criteria52 = String.Empty;
            FilterCriteria.Criteria53 = String.Empty;
            FilterCriteria.Criteria54 = String.Empty;
            FilterCriteria.Criteria55 = String.Empty;
            FilterCriteria.Criteria56 = String.Empty;
            FilterCriteria.Criteria57 = String.Empty;
            FilterCriteria.Criteria58 = String.Empty;
            FilterCriteria.Criteria59 = String.Empty;
            FilterCriteria.Criteria60 = String.Empty;

            return FilterCriteria;
        }
        #endregion
        #region Filter Criteria

        /// <summary>
        /// Returns false only when the save throws; with no preset or no manager, nothing is saved
        /// and it still returns true.
        /// </summary>
        protected override bool SaveReportFilterCriteriaData()
        {
            if (FilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Save(FilterCriteria);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveReportFilterCriteriaErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the current preset after confirmation, removes it from the list, clears the
        /// selection and restores the default control values.
        /// </summary>
        protected override void DeleteCriteria()
        {
            if (FilterCriteria != null)
            {
                if (ConfirmDeleteCriteria())
                {
                    if (!DeleteReportFilterCriteriaData())
                    {
                        return;
                    }
                    _reportFilterCriteria.Remove(FilterCriteria);

                    // IsProcessing is set around clearing the selection; the SelectionChanged
                    // handler ignores a null item.
                    IsProcessing = true;
                    predefinedCriterialComboBox.SelectedItem = null;
                    FilterCriteria = null;
                    IsProcessing = false;

                    SetControlDefaultValues();
                }
            }
        }

        /// <summary>
        /// Returns false only when the delete throws; the error box shows the exception text and
        /// IsProcessing is reset on both paths.
        /// </summary>
        protected override bool DeleteReportFilterCriteriaData()
        {
            if (_reportFilterCriteria != null && _reportFilterCriterialManager != null)
            {
                IsProcessing = true;
                try
                {
                    _reportFilterCriterialManager.Delete(FilterCriteria);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteReportFilterCriteriaErrorDialogMessage", ex.ToString()));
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
