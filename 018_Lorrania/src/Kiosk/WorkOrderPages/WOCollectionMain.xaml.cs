/*
 * Drives a kiosk page where the worker picks a work center from either the recent list or the full
 * division list. Each pick clears the other list's selection, adds picks from the full list to the
 * saved history, and reloads both data grids. The available grid is filled by one of three loaders
 * chosen by the type radio buttons, each passing the labor status from the status radio buttons,
 * while the clocked-into grid always shows the current user's open clock-ins. Clock-in and
 * clock-out buttons carry their row's data item in Tag and refresh the grids when their window
 * reports success. The remaining code sizes two pairs of expanders: a collapsed one shrinks to a
 * minimum height, its partner takes the rest, and heights measured after splitter drags are
 * restored when both are open.
 */
using Lorrania.Controls;
using Lorrania.Kiosk.UIManager;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.Client.Dictionary;



namespace Lorrania.Kiosk.WorkOrderPages
{
    /// <summary>
    /// Interaction logic for WOCollectionMain.xaml
    /// </summary>
    public partial class WOCollectionMain : LorraniaPage
    {
        #region Fields

        /// <summary>
        /// Service managers are fetched from the shared factory when the page is constructed; they
        /// serve work center lookup, released assembly queries and clock-in records.
        /// </summary>
        IWorkOrderAssemblyManager _woaManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
        IWorkOrderCollectionManager _woCollectionManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCollectionManager>();
        IWorkCenterManager _workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
        

        /// <summary>
        /// Schedule ids from the cached whiteboard and cell schedules, filled once in Initialize;
        /// only the My Work Orders loader uses them, and an empty list makes it warn instead of
        /// querying.
        /// </summary>
        List<int> _scheduleIDs = new List<int>();

        List<WorkOrderCollection> _runningWOC = new List<WorkOrderCollection>();

        /// <summary>
        /// Set while LoadSettings assigns the recent list's ItemsSource, so the selection handler
        /// does not reload the grids and SaveSettings does not write back half-loaded values.
        /// </summary>
        bool _isProcessing = false;
        /// <summary>
        /// Pixel heights of the two work order expanders, captured on load and after each splitter
        /// drag, and restored when both expanders are open again.
        /// </summary>
        double _availableGridHeight;
        double _clockedInToGridHeight;
        /// <summary>
        /// Same role for the recent and all work center expanders, captured on load and after each
        /// work center splitter drag.
        /// </summary>
        double _wcAvailableGridHeight;
        double _wcClockedInToGridHeight;
        /// <summary>
        /// Height given to a collapsed expander's row so its header stays visible while the other
        /// row takes the remaining space.
        /// </summary>
        double _expanderMinHeight = 25;
        double _wcExpanderMinHeight = 25;
        WOCollectionMainSettings _settings = new WOCollectionMainSettings();
        #endregion

        #region Constructor
        public WOCollectionMain()
        {
            // InitializeComponent must run first because Initialize reads and fills named controls
            // created from the XAML.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Methods
        private void Initialize()
        {
            // Either cached schedule may be missing; each present one adds its Id, so the list
            // holds zero, one or two ids.
            if (CachedData.ScheduleWhiteBoard != null)
            {
                _scheduleIDs.Add(CachedData.ScheduleWhiteBoard.Id);
            }

            if (CachedData.ScheduleCell != null)
            {
                _scheduleIDs.Add(CachedData.ScheduleCell.Id);
            }

            // Work centers load before settings, and the history counter gets its minimum of 1
            // before LoadSettings assigns the saved count to it.
            LoadWorkCenterListView();
            HistoryAmountTextBox.MinValue = 1;
            LoadSettings();
        }

        #region Event Handler
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded, after layout, so ActualHeight gives the real expander heights that
            // later restores use.
            SetExpanderSize();
            SetWorkCenterExpanderSize();
            LoadRunningDataGrid();
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Settings are saved both when the page unloads and when it is closed, so either path
            // persists them; running twice only rewrites the same values.
            SaveSettings();
        }

        public override void OnClose()
        {
            base.OnClose();
            SaveSettings();
        }
        #endregion


        #region Data Methods
        private void LoadSettings()
        {
            _isProcessing = true;
            HistoryAmountTextBox.Value = _settings.NumberOfHistory;
            MyWorkCenterListView.ItemsSource = _settings.RecentWorkCenters;
            _isProcessing = false;
        }

        /// <summary>
        /// Skipped before the page is initialized and while LoadSettings is running. A null counter
        /// value leaves the stored history size unchanged, and the recent expander's open state is
        /// stored along with it.
        /// </summary>
        private void SaveSettings()
        {
            if (IsInitialized && _isProcessing == false)
            {
                if (HistoryAmountTextBox.Value != null)
                {
                    _settings.NumberOfHistory = (int)HistoryAmountTextBox.Value;
                }
                _settings.IsRecentExpanded = RecentWorkCenterExpander.IsExpanded;
                _settings.SaveSettings();
            }
        }

        /// <summary>
        /// Puts the chosen work center first, removes later entries with the same Id, then trims
        /// the list to the counter's value; a null argument does nothing.
        /// </summary>
        private void AddWorkCenterToHistory(WorkCenter workcenter)
        {
            if (workcenter != null)
            {
                _settings.RecentWorkCenters.Insert(0, workcenter);

                // Example: recent list [A, B, C], pick B, counter 2. Insert gives [B, A, B, C]; at
                // i=1 A stays, at i=2 B matches and is removed giving [B, A, C]; at i=2 C stays;
                // the trim then leaves [B, A].
                for (int i = 1; i < _settings.RecentWorkCenters.Count; i++)
                {
                    WorkCenter temp = _settings.RecentWorkCenters[i];
                    _settings.RecentWorkCenters.RemoveAt(i);
                    _settings.RecentWorkCenters.Insert(i, temp);

                    if (temp.Id == workcenter.Id)
                    {
                        _settings.RecentWorkCenters.RemoveAt(i);
                    }
                }

                // Trimming removes at index maxNumberOfHistory on each pass, so the newest entries
                // at the front survive; a null counter skips trimming.
                if (HistoryAmountTextBox.Value != null)
                {
                    int maxNumberOfHistory = (int)HistoryAmountTextBox.Value;
                    while (_settings.RecentWorkCenters.Count > maxNumberOfHistory)
                    {
                        _settings.RecentWorkCenters.RemoveAt(maxNumberOfHistory);
                    }
                }
            }
        }

        private void LoadWorkCenterListView()
        {
            // Loads every work center of the current user's division, shown and sorted by
            // Description in descending order. Each call adds another sort description; it is
            // called only from Initialize.
            var workCenterList = _workCenterManager.FindAllByDivisionId(UIManager.UIManager.CurrentUserContext.CurrentDivision.Id);
            WorkCenterListView.ItemsSource = workCenterList;
            WorkCenterListView.DisplayMemberPath = "Description";
            WorkCenterListView.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Descending));
        }

        private void LoadDataGridsData()
        {
            // The available grid is cleared first so it stays empty when no work center is
            // selected; the clocked-into grid is always reloaded since it does not depend on the
            // selection.
            AvailableDataGrid.ItemsSource = null;
            LoadRunningDataGrid();

            WorkCenter workCenter = null;

            // A selection in the recent list takes precedence over one in the full list.
            if (MyWorkCenterListView.SelectedItem != null)
            {
                workCenter = MyWorkCenterListView.SelectedItem as WorkCenter;
            }
            else
            {
                workCenter = WorkCenterListView.SelectedItem as WorkCenter;
            }

            if (workCenter != null)
            {
                LoadAvailableDataGridsData(workCenter);
            }

        }

        private void LoadRunningDataGrid()
        {
            RunningDataGrid.ItemsSource = null;
            // Keeps the current user's fetched clock-ins in _runningWOC and binds the grid to that
            // same list.
            _runningWOC = _woCollectionManager.FindClockInByUserId(UIManager.UIManager.CurrentUserContext.CurrentUser.Id);
            RunningDataGrid.ItemsSource = _runningWOC;
        }

        private void LoadAvailableDataGridsData(WorkCenter workCenter)
        {
            // The loader is chosen from the type radio buttons; if none is checked the list stays
            // null and the grid stays empty, as it also does when a loader warns and returns null.
            List<ReleasedWorkOrderAssemblyData> availableWOAList = null;

            if (NoneTypeRadio.IsChecked == true)
            {
                availableWOAList = LoadNoneTypeWorkOrders(workCenter);
            }
            else if (WhiteboardTypeRadio.IsChecked == true)
            {
                availableWOAList = LoadWhiteboardWorkOrders(workCenter);
            }
            else if (MyWorkOrdersTypeRadio.IsChecked == true)
            {
                availableWOAList = LoadMyWorkOrders(workCenter);
            }

            
            AvailableDataGrid.ItemsSource = availableWOAList;

        }

        /// <summary>
        /// Queries by division, work center, the selected labor status, the cached schedule ids and
        /// the current user's Id; with no cached schedule it shows the missing schedules warning
        /// and returns null.
        /// </summary>
        private List<ReleasedWorkOrderAssemblyData> LoadMyWorkOrders(WorkCenter workCenter)
        {
            if (_scheduleIDs.Count > 0)
            {
                return _woaManager.FindForWorkOrderCollection(
                            UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionPK,
                            workCenter.Id,
                            true,
                            GetSelectedLaborStatusFilter(),
                            _scheduleIDs,
                            UIManager.UIManager.CurrentUserContext.CurrentUser.Id
                            );
            }

            UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOCollectionMain", "MissingSchedules"));

            return null;
        }

        /// <summary>
        /// Restricts the query to the cached whiteboard schedule; without one it warns and returns
        /// null, which leaves the grid empty.
        /// </summary>
        private List<ReleasedWorkOrderAssemblyData> LoadWhiteboardWorkOrders(WorkCenter workCenter)
        {
            if (CachedData.ScheduleWhiteBoard != null)
            {
                return _woaManager.FindForWorkOrderCollection(
                            UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionPK,
                            workCenter.Id,
                            true,
                            GetSelectedLaborStatusFilter(),
                            CachedData.ScheduleWhiteBoard.Id
                            );
            }

            UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOCollectionMain", "MissingWhiteboardWarning"));

            return null;
        }

        /// <summary>
        /// No schedule or user restriction: only division, work center and labor status are passed.
        /// </summary>
        private List<ReleasedWorkOrderAssemblyData> LoadNoneTypeWorkOrders(WorkCenter workCenter)
        {
            return _woaManager.FindForWorkOrderCollection(
                        UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionPK,
                        workCenter.Id,
                        true,
                        GetSelectedLaborStatusFilter());
        }

        #endregion

        #region Filters
        /// <summary>
        /// Any radio button click reloads both grids with the current type and status.
        /// </summary>
        private void FilterConditionChanged()
        {
            LoadDataGridsData();
        }

        #endregion

        #region Clock In Logic
        private void ClockInToWO(ReleasedWorkOrderAssemblyData releasedWOA)
        {
            // The user's eligibility is checked before any assembly is fetched; each error is
            // mapped to its text through the dictionary and listed on its own line, and the method
            // stops after showing them.
            List<WOCClockInError> clockInErrorList = _woCollectionManager.CanUserClockIntoJob(UIManager.UIManager.CurrentUserContext.CurrentUser.Id, UIManager.UIManager.CurrentUserContext.CurrentDivision);

            if (clockInErrorList.Count > 0)
            {
                string errors = "Errors: ";

                foreach (WOCClockInError error in clockInErrorList)
                {
                    errors += Environment.NewLine;
                    errors += WorkOrderCollectionDictionary.WOCClockInErrorMessageList[error];
                }
                Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(errors);
                return;
            }
            // The row carries only released data, so the full assembly is fetched by its primary
            // key for the clock-in window; the grids reload only when that window returns true.
            WorkOrderAssembly woa = _woaManager.FindById(releasedWOA.WorkOrderAssembly_WorkOrderAssemblyPK);
            if (woa != null)
            {
                if (Kiosk.UIManager.UIManager.ShowWorkOrderClockInWindow(woa))
                {

                    LoadDataGridsData();
                }
            }
        }
        #endregion

        #region Clockout
        private void ClockOutWO(WorkOrderCollection woCollection)
        {
            // A null collection is ignored; the grids reload only when the clock-out window
            // returns true, so a cancelled window leaves them as they were.
            if (woCollection != null)
            {
                if (Kiosk.UIManager.UIManager.ShowWorkOrderClockOutWindow(woCollection))
                {
                    LoadDataGridsData();
                }
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Maps the checked status radio button to the filter; null is returned only when none is
        /// checked, and the XAML checks All at start.
        /// </summary>
        private LaborStatusFilter? GetSelectedLaborStatusFilter()
        {
            if (AllStatusRadio.IsChecked == true)
            {
                return LaborStatusFilter.All;
            }
            else if (CurrentAndNotStartedStatusRadio.IsChecked == true)
            {
                return LaborStatusFilter.CurrentAndNotStarted;
            }
            else if (CurrentOnlyStatusRadio.IsChecked == true)
            {
                return LaborStatusFilter.Current;
            }

            return null;
        }

        /// <summary>
        /// Row 0 holds the available expander and row 2 the clocked-into one. With both open the
        /// measured pixel heights are restored; if the other is closed, this row becomes star sized
        /// and the closed one keeps the minimum height.
        /// </summary>
        private void ExpandAvailableExpander()
        {
            if (ClockedIntoExpander.IsExpanded == true)
            {
                ExpanderContainerGrid.RowDefinitions[0].Height = new GridLength(_availableGridHeight);
                ExpanderContainerGrid.RowDefinitions[2].Height = new GridLength(_clockedInToGridHeight);
            }
            else
            {
                ExpanderContainerGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                ExpanderContainerGrid.RowDefinitions[2].Height = new GridLength(_expanderMinHeight);
            }
        }

        /// <summary>
        /// The collapsed row drops to the minimum height; an open partner becomes star sized to
        /// fill the freed space.
        /// </summary>
        private void CollapseAvailableExpander()
        {
            ExpanderContainerGrid.RowDefinitions[0].Height = new GridLength(_expanderMinHeight);

            if (ClockedIntoExpander.IsExpanded == true)
            {
                ExpanderContainerGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
            }
        }

        private void ExpandClockedIntoExpander()
        {
            if (AvailableWOExpander.IsExpanded == true)
            {
                ExpanderContainerGrid.RowDefinitions[0].Height = new GridLength(_availableGridHeight);
                ExpanderContainerGrid.RowDefinitions[2].Height = new GridLength(_clockedInToGridHeight);
            }
            else
            {
                ExpanderContainerGrid.RowDefinitions[0].Height = new GridLength(_expanderMinHeight);
                ExpanderContainerGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
            }

        }

        private void CollapseClockedIntoExpander()
        {
            ExpanderContainerGrid.RowDefinitions[2].Height = new GridLength(_expanderMinHeight);

            if (AvailableWOExpander.IsExpanded == true)
            {
                ExpanderContainerGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Records the current expander heights; called on load and after each splitter drag so a
        /// later expand restores the layout the worker set.
        /// </summary>
        private void SetExpanderSize()
        {
            _availableGridHeight = AvailableWOExpander.ActualHeight;
            _clockedInToGridHeight = ClockedIntoExpander.ActualHeight;
        }

        #endregion

        #region UI Event Handler

        #region Scheduler
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // Handles both Expanded and Collapsed; it returns while IsInitialized is false so
            // events raised during XAML loading do not resize rows.
            if (IsInitialized == false)
            {
                return;
            }

            Expander expander = sender as Expander;

            if (expander.Equals(AvailableWOExpander) == true)
            {
                if (expander.IsExpanded == true)
                {
                    ExpandAvailableExpander();
                }
                else
                {
                    CollapseAvailableExpander();
                }
            }
            else if (expander.Equals(ClockedIntoExpander) == true)
            {
                if (expander.IsExpanded == true)
                {
                    ExpandClockedIntoExpander();
                }
                else
                {
                    CollapseClockedIntoExpander();
                }
            }
        }

        private void GridSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            SetExpanderSize();
        }

        #endregion

        #region Work Center

        /// <summary>
        /// Mirrors the work order expander logic for the work center grid, where row 0 holds the
        /// recent expander and row 2 the all expander.
        /// </summary>
        private void ExpandRecentWorkCenterExpander()
        {
            if (AllWorkCenterExpander.IsExpanded == true)
            {
                WorkCenterExpanderGrid.RowDefinitions[0].Height = new GridLength(_wcAvailableGridHeight);
                WorkCenterExpanderGrid.RowDefinitions[2].Height = new GridLength(_wcClockedInToGridHeight);
            }
            else
            {
                WorkCenterExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                WorkCenterExpanderGrid.RowDefinitions[2].Height = new GridLength(_wcExpanderMinHeight);
            }
        }

        private void CollapseRecentWorkCenterExpander()
        {
            WorkCenterExpanderGrid.RowDefinitions[0].Height = new GridLength(_wcExpanderMinHeight);

            if (AllWorkCenterExpander.IsExpanded == true)
            {
                WorkCenterExpanderGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
            }
        }

        private void ExpandAllWorkCenterExpander()
        {
            if (RecentWorkCenterExpander.IsExpanded == true)
            {
                WorkCenterExpanderGrid.RowDefinitions[0].Height = new GridLength(_wcAvailableGridHeight);
                WorkCenterExpanderGrid.RowDefinitions[2].Height = new GridLength(_wcClockedInToGridHeight);
            }
            else
            {
                WorkCenterExpanderGrid.RowDefinitions[0].Height = new GridLength(_wcExpanderMinHeight);
                WorkCenterExpanderGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
            }

        }

        private void CollapseAllWorkCenterExpander()
        {
            WorkCenterExpanderGrid.RowDefinitions[2].Height = new GridLength(_wcExpanderMinHeight);

            if (RecentWorkCenterExpander.IsExpanded == true)
            {
                WorkCenterExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Called on load and from the splitter's DragCompleted, so a later expand restores the
        /// layout the worker set.
        /// </summary>
        private void SetWorkCenterExpanderSize()
        {
            _wcAvailableGridHeight = RecentWorkCenterExpander.ActualHeight;
            _wcClockedInToGridHeight = AllWorkCenterExpander.ActualHeight;
        }

        private void WorkCenterExpander_Expanded(object sender, RoutedEventArgs e)
        {
            if (IsInitialized == false)
            {
                return;
            }

            Expander expander = sender as Expander;

            if (expander.Equals(RecentWorkCenterExpander) == true)
            {
                if (expander.IsExpanded == true)
                {
                    ExpandRecentWorkCenterExpander();
                }
                else
                {
                    CollapseRecentWorkCenterExpander();
                }
            }
            else if (expander.Equals(AllWorkCenterExpander) == true)
            {
                if (expander.IsExpanded == true)
                {
                    ExpandAllWorkCenterExpander();
                }
                else
                {
                    CollapseAllWorkCenterExpander();
                }
            }
        }

        private void WorkCenterGridSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            SetWorkCenterExpanderSize();
        }
        #endregion 

        private void ClockInButton_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // Tag is bound to the row's data item in the XAML, so the cast yields the released
            // assembly of the clicked row.
            ReleasedWorkOrderAssemblyData releasedWOA = (ReleasedWorkOrderAssemblyData)btn.Tag;
            ClockInToWO(releasedWOA);
        }

        #region Work Center
        private void WorkCenterListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while LoadSettings binds the recent list.
            if (_isProcessing == false)
            {
                // A pick in one list clears the other's selection so LoadDataGridsData reads a
                // single choice; only picks from the full list are added to the history.
                if (sender.Equals(MyWorkCenterListView))
                {
                    if (MyWorkCenterListView.SelectedItem != null)
                    {
                        WorkCenterListView.SelectedItem = null;
                    }
                }
                else if (sender.Equals(WorkCenterListView))
                {
                    if (WorkCenterListView.SelectedItem != null)
                    {
                        MyWorkCenterListView.SelectedItem = null;
                    }
                    AddWorkCenterToHistory(WorkCenterListView.SelectedItem as WorkCenter);
                }
                LoadDataGridsData();

            }
        }
        #endregion

        private void LargeRadioButton_Click(object sender, RoutedEventArgs e)
        {
            FilterConditionChanged();
        }

        private void ClockOutButton_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // Tag holds the clocked-into row's collection record through the XAML binding.
            WorkOrderCollection woCollection = (WorkOrderCollection)btn.Tag;
            ClockOutWO(woCollection);
        }




        #endregion


        #endregion
    }
}
