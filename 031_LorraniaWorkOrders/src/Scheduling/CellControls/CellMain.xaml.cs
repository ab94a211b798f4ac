/*
 * Lets a user pick a cell from a filtered list, load that cell's work order releases split into
 * available and scheduled grids, and place releases onto the cell's machines as Gantt tasks.
 * Initialize loads the schedule resources and fills the cell list. Selecting a cell first offers
 * to save pending edits, then builds one tab per cell machine and calls RefreshScheduleData, which
 * refills the grids, the machine tabs and the shared Gantt chart. A background thread then removes
 * available releases whose assembly sequence cannot run through the cell's machines in order.
 * Scheduling and unscheduling only edit the in-memory collections and set ScheduleChanged;
 * SaveSchedule sends everything to the release manager and reloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Client.GanttChart;
using Lorrania.Client.Dictionary;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.WorkOrders.Scheduling.WhiteBoardControls;

namespace Lorrania.WorkOrders.Scheduling.CellControls
{
    /// <summary>
    /// Interaction logic for CellMain.xaml
    /// </summary>
    public partial class CellMain : Lorrania.Client.Controls.LorraniaMaintenanceWindowUserControl
    {
        #region Global Variables
        /// <summary>
        /// Managers are resolved once per control instance and used for every query and save below.
        /// </summary>
        private ICellManager _cellManager = ManagerFactory.GetInstance().GetManager<ICellManager>();
        private IWorkOrderReleaseManager _woReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();
        private IScheduleDetailManager _scheduleDetailManager = ManagerFactory.GetInstance().GetManager<IScheduleDetailManager>();
        private IWorkOrderAssemblyManager _woaManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
        private IScheduleResourceManager _scheduleResourceManager = ManagerFactory.GetInstance().GetManager<IScheduleResourceManager>();

        /// <summary>
        /// Enumerator over the current search hits. PerformSearch advances it on each search, and
        /// it is set back to null whenever the search text is edited, so the next search rebuilds
        /// it.
        /// </summary>
        private IEnumerator<CellListViewItem> _matchingListViewItem;
        private CellListViewItem _selectedCellItem;
        /// <summary>
        /// Every schedule resource of _schedule. CreateMachineTabItems picks from these the
        /// resources for the selected cell's machines.
        /// </summary>
        private List<ScheduleResource> cellScheduleResources = new List<ScheduleResource>();

        /// <summary>
        /// Releases without a cell key, bound to the available grid. The background filter thread
        /// reads this collection only through the Dispatcher.
        /// </summary>
        private ObservableCollection<WorkOrderReleaseData> _availableWorkOrderReleases = new ObservableCollection<WorkOrderReleaseData>();
        /// <summary>
        /// Releases that already carry a cell key, bound to the scheduled grid.
        /// </summary>
        private ObservableCollection<WorkOrderReleaseData> _scheduledWorkorderReleases = new ObservableCollection<WorkOrderReleaseData>();

        /// <summary>
        /// Full result of the last query. Both halves are handed to SaveFromCellMain, so releases
        /// edited in either grid are included in a save.
        /// </summary>
        private List<WorkOrderReleaseData> _workorderReleases;
        /// <summary>
        /// Details removed from the chart that already exist in storage. The list is cleared on
        /// every refresh and after each save.
        /// </summary>
        private List<ScheduleDetail> _deletedScheduleDetails = new List<ScheduleDetail>();
        /// <summary>
        /// Flat list backing the Gantt chart: each MachineGanttTask header is followed by its
        /// ScheduleGanttTask children at indentation 1. DeleteScheduleTask depends on this layout.
        /// </summary>
        private ObservableCollection<GanttTask> _scheduledGanttTasks;
        /// <summary>
        /// Cached cell schedule, or one created when the cache has none. Its Id scopes the resource
        /// query, the detail query and the clear call.
        /// </summary>
        private Schedule _schedule;

        //grid heights
        private double _filterGridHeight, _availableGridHeight, _bookedGridHeight;

        //Changes MADE
        //Schedule Control
        private bool ScheduleChanged = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Only builds the XAML tree; data loading waits for Initialize and LoadControlsData.
        /// </summary>
        public CellMain()
        {
            InitializeComponent();
        }
        #endregion

        #region Overidden Methods
        /// <summary>
        /// Resources are loaded before the cell list is filled, because CreateMachineTabItems reads
        /// cellScheduleResources as soon as a cell is selected.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            LoadCellScheduleResources();
            FillCellListView();
        }

        /// <summary>
        /// Fills the two filter combos whose selections PopulateScheduledControls casts and passes
        /// to the release query.
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
            LoadWorkOrderStatusCombo();
            LoadBOMSortingCombo();
        }
        #endregion

        #region Load Combo Boxes
        private void LoadBOMSortingCombo()
        {
            this.IsProcessing = true;

            // ItemsSource is cleared first so the combo rebinds even when the same list instance
            // is assigned again.
            FilterBOMSortingComboBox.ComboBox.ItemsSource = null;
            FilterBOMSortingComboBox.ComboBox.ItemsSource = BOMSortingDictionary.BOMSortingList;
            FilterBOMSortingComboBox.DisplayMemberPath = "Value";
            // Key is the selected value, which PopulateScheduledControls casts to BOMSorting?.
            FilterBOMSortingComboBox.ComboBox.SelectedValuePath = "Key";

            this.IsProcessing = false;
        }

        private void LoadWorkOrderStatusCombo()
        {
            this.IsProcessing = true;

            // Only two cached statuses are offered: the one with code "002" goes first and is
            // preselected, then the one with code "003". If a code is not found, a null entry is
            // added in its place.
            List<WorkOrderStatus> woStatuses = new List<WorkOrderStatus>();
            WorkOrderStatus open = null;
            WorkOrderStatus active = null;
            foreach (WorkOrderStatus woStatus in Lorrania.Services.Cache.CachedData.WorkOrderStatusList)
            {
                if (woStatus.Code == "002")
                    open = woStatus;
                else if (woStatus.Code == "003")
                    active = woStatus;
            }

            woStatuses.Add(open);
            woStatuses.Add(active);

            FilterWorkOrderStatusComboBox.ComboBox.ItemsSource = woStatuses;
            FilterWorkOrderStatusComboBox.DisplayMemberPath = "Description";
            FilterWorkOrderStatusComboBox.ComboBox.SelectedItem = open;

            this.IsProcessing = true;
        }

        /// <summary>
        /// The schedule must be set here before any query, since every later schedule lookup uses
        /// _schedule.Id.
        /// </summary>
        private void LoadCellScheduleResources()
        {
            //get cached schedule
            _schedule = Lorrania.Services.Cache.CachedData.ScheduleCell;
            //Create default schedule if no schedule
            if (_schedule == null)
                _schedule = WhiteBoardUtil.CreateCellSchedule();
            
            cellScheduleResources = _scheduleResourceManager.FindByScheduleID(_schedule.Id);
        }
        #endregion

        #region Search Methods
        /// <summary>
        /// IsChecked is nullable, so comparing with true maps both false and null to hiding the
        /// graphs.
        /// </summary>
        private void SetGraphDisplay()
        {
            foreach (CellListViewItem cellItem in MainListView.Items)
                cellItem.ShowGraph(ShowBarGraphsCheckBox.IsChecked == true ? true : false);
        }

        /// <summary>
        /// Advances the current match list, and rebuilds it when it is null or used up. Example:
        /// with three matches, pressing Enter four times selects the first, second, third and then
        /// the first again. When there are no matches, Current stays null and nothing is selected.
        /// </summary>
        private void PerformSearch()
        {
            if (_matchingListViewItem == null || !_matchingListViewItem.MoveNext())
            {
                VerifyMatchingEnumerator();
            }

            CellListViewItem cell = _matchingListViewItem.Current;
            if (cell != null)
            {
                cell.IsSelected = true;
                this.MainListView.ScrollToCenterOfView(cell);
            }
        }

        /// <summary>
        /// The search text is trimmed and lower-cased once per item, and every list item is tested
        /// against it.
        /// </summary>
        private void VerifyMatchingEnumerator()
        {
            List<CellListViewItem> listItems = new List<CellListViewItem>();
            foreach (CellListViewItem item in this.MainListView.Items)
            {
                listItems.AddRange(FindMatches(this.SearchTextBox.Text.Trim().ToLower(), item));
            }
            // The enumerator is stored before the check so PerformSearch reads its first match
            // through Current.
            _matchingListViewItem = listItems.GetEnumerator();

            //If still no matches show that no match was found.
            if (!_matchingListViewItem.MoveNext())
                MessageBox.Show("No Matches Found", "No Matches", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Yields the item at most once, so each list item adds zero or one entry to the match
        /// list.
        /// </summary>
        private IEnumerable<CellListViewItem> FindMatches(string searchText, CellListViewItem item)
        {
            if (item.ContainKey( searchText))
                yield return item;
        }
        #endregion

        /// <summary>
        /// Fills the list view (Cell List) with filtered cells.
        /// </summary>
        private void FillCellListView()
        {
            // The old source is dropped before the query so the list is empty while the cells are
            // being loaded.
            MainListView.ItemsSource = null;

            // Active radio maps to true, non-active to false, and neither to null, which is passed
            // unchanged to FindForCellMain for the current division.
            bool? active = null;
            if (ActiveRadio.IsChecked == true)
                active = true;
            else if (NonActiveRadio.IsChecked == true)
                active = false;

            List<Cell> cells = _cellManager.FindForCellMain(this.UserContext.CurrentDivision.Id, active);
            ObservableCollection<CellListViewItem> cellItems = new ObservableCollection<CellListViewItem>();
            bool drawGraph = ShowBarGraphsCheckBox.IsChecked == true ? true : false;
            foreach (Cell cell in cells)
                cellItems.Add(new CellListViewItem(cell, drawGraph));

            this.MainListView.ItemsSource = cellItems;
        }

        /// <summary>
        /// CheckSaveEdit runs before _selectedCellItem changes, so a save triggered here uses the
        /// previous cell's releases and chart tasks.
        /// </summary>
        private void OnCellChanged()
        {
            CheckSaveEdit();

            _selectedCellItem = MainListView.SelectedItem as CellListViewItem;
            if (_selectedCellItem != null)
            {
                CreateMachineTabItems(_selectedCellItem.Cell);
            }
            RefreshScheduleData();
        }

        /// <summary>
        /// Create Machine Tab Items based on selected cell
        /// </summary>
        /// <param name="cell">Selected Cell</param>
        private void CreateMachineTabItems(Cell cell)
        {
            // Called only with the selected cell, so tabs are rebuilt on every cell change.
            ScheduledTabControl.Items.Clear();

            if (cell != null)
            {
                List<ScheduleResource> cellMachineScheduleResources = new List<ScheduleResource>();

                // Cell machines without a schedule resource get no tab, and
                // ScheduleWorkOrderRelease will not place work on them.
                foreach (CellMachine cm in cell.CellMachineList)
                {
                    ScheduleResource tempSr = cellScheduleResources.Find(sr => sr.MachineFK == cm.MachineFK);
                    if (tempSr != null)
                        cellMachineScheduleResources.Add(tempSr);
                }

                foreach (ScheduleResource cellMachineScheduleResource in cellMachineScheduleResources)
                {
                    MachineScheduleTabItem tabItem = new MachineScheduleTabItem(cellMachineScheduleResource, false);
                    ScheduledTabControl.Items.Add(tabItem);
                }
            }
        }

        /// <summary>
        /// Reloads everything for the selected cell and discards unsaved edits, which is why Reset,
        /// Filter and save all call it. It always ends with the changed flag cleared.
        /// </summary>
        private void RefreshScheduleData()
        {
            AvailableDataGrid.ItemsSource = null;
            ScheduledDataGrid.ItemsSource = null;
            _deletedScheduleDetails.Clear();

            if (_selectedCellItem != null)
            {
                PopulateScheduledControls();
            }
            //if no cell selected, clear data
            else
            {
                ScheduleGanttChart.SetItemsSource(new ObservableCollection<GanttTask>());

                // With no cell selected, any remaining tabs are given empty sources instead of
                // being removed.
                foreach (MachineScheduleTabItem tabItem in ScheduledTabControl.Items)
                    tabItem.SetItemSource(new ObservableCollection<ScheduleGanttTask>());
            }

            ChangedStatus(false);
        }

        private void PopulateScheduledControls()
        {
            // The query takes the division, the cell id, the selected status, a fixed true flag,
            // the date range, the BOM sorting and the expediter value.
            _workorderReleases = _woReleaseManager.FindWorkOrderReleaseDataByCondition(UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionPK,
                                                                                       _selectedCellItem.Cell.Id,
                                                                                       (WorkOrderStatus)FilterWorkOrderStatusComboBox.ComboBox.SelectedItem,
                                                                                       true,
                                                                                       FilterDateRange.StartDate, FilterDateRange.EndDate,
                                                                                       (BOMSorting?)FilterBOMSortingComboBox.ComboBox.SelectedValue,
                                                                                       (int?)FilterExpediter.Value);
            
            // Releases are split by whether their cell key has a value, which is the same key
            // ScheduleWorkOrderRelease sets and UnScheduleWorkOrderRelease clears.
            _availableWorkOrderReleases = new ObservableCollection<WorkOrderReleaseData>(_workorderReleases.Where
                                                                                            (wor => !wor.WorkOrderRelease_CellFK.HasValue).ToList());
            _scheduledWorkorderReleases = new ObservableCollection<WorkOrderReleaseData>(_workorderReleases.Where
                                                                                            (wor => wor.WorkOrderRelease_CellFK.HasValue).ToList());

            AvailableDataGrid.ItemsSource = _availableWorkOrderReleases;
            ScheduledDataGrid.ItemsSource = _scheduledWorkorderReleases;

            // The sequence filter runs on its own thread, so the available grid can shrink a
            // moment after it is first shown.
            Thread t = new Thread(new ParameterizedThreadStart(FilterWORByCellSequence));
            t.Start(_selectedCellItem.Cell);

            //Create scheduled data
            List<ScheduleDetail> scheduleDetailList = _scheduleDetailManager.FindByCellID(_schedule.Id, _selectedCellItem.Cell.Id);

            _scheduledGanttTasks = new ObservableCollection<GanttTask>();

            //Populate MachineScheduleTabItems
            foreach (MachineScheduleTabItem tabItem in ScheduledTabControl.Items)
            {
                ObservableCollection<ScheduleGanttTask> tabItems = new ObservableCollection<ScheduleGanttTask>();
                //Add corresponding schedule details to Machine Tool Items
                ObservableCollection<ScheduleDetail> machineScheduleDetails = new ObservableCollection<ScheduleDetail>
                    (scheduleDetailList.Where(sd => sd.MachineFK == tabItem.Machine.Id).ToList());

                // A machine header is added to the chart only when that machine has details;
                // ScheduleWorkOrderRelease adds missing headers later.
                if (machineScheduleDetails.Count > 0)
                {
                    //Add header in overall tree
                    MachineGanttTask machineTask = new MachineGanttTask(tabItem.Machine);
                    machineTask.Schedule = tabItem.Schedule;
                    _scheduledGanttTasks.Add(machineTask);

                    foreach (ScheduleDetail detail in machineScheduleDetails)
                    {
                        ScheduleGanttTask task = new ScheduleGanttTask(detail);
                        // Any property change on a task, such as a moved start, marks the schedule
                        // as changed.
                        task.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Task_PropertyChanged);
                        task.Schedule = machineTask.Schedule;
                        task.Indentation = 1;
                        _scheduledGanttTasks.Add(task);
                        tabItems.Add(task);
                    }
                }
                //Add cell Scheduled details to tab items
                tabItem.SetItemSource(tabItems);
            }

            ScheduleGanttChart.SetItemsSource(_scheduledGanttTasks);
        }

        #region Filter Work Orders by Cell Sequence
        /// <summary>
        /// Runs off the UI thread. The available list is copied on the UI thread, assembly lists
        /// are loaded once and cached on each release, and all invalid releases are removed in a
        /// single UI-thread call.
        /// </summary>
        private void FilterWORByCellSequence(object cObject)
        {
            Cell c = cObject as Cell;
            List<WorkOrderReleaseData> woSkipList = new List<WorkOrderReleaseData>();
            foreach (WorkOrderReleaseData wor in Dispatcher.Invoke(() => _availableWorkOrderReleases.ToList()))
            {
                if (wor.WOAssemblyDataOrderedList == null)
                    wor.WOAssemblyDataOrderedList = _woaManager.FindWorkOrderAssemblyDataByCondition(null,
                            wor.WorkOrderRelease_WorkOrderReleasePK, null, null, null, null, null, null, null, null);

                if (!ValidWorkOrderSequence(c, wor.WOAssemblyDataOrderedList))
                    woSkipList.Add(wor);
            }
            Dispatcher.Invoke(new RemoveInvalidWorkOrderReleaseDelegate(RemoveInvalidWorkOrderRelease), woSkipList);
        }

        private delegate void RemoveInvalidWorkOrderReleaseDelegate(List<WorkOrderReleaseData> worDataList);
        private void RemoveInvalidWorkOrderRelease(List<WorkOrderReleaseData> worDataList)
        {
            foreach (WorkOrderReleaseData wor in worDataList)
            {
                _availableWorkOrderReleases.Remove(wor);
            }
        }

        /// <summary>
        /// Checks that each assembly's work center can be matched to a cell machine that comes
        /// after the machine matched for the previous assembly. Empty lists, or more assemblies
        /// than machines, fail at once. Example: machines with work centers A, B, A and assemblies
        /// A, A pass (indexes 0 then 2); assemblies B, A, A fail because after B at 1 and A at 2 no
        /// machine is left.
        /// </summary>
        private bool ValidWorkOrderSequence(Cell cell, List<WorkOrderAssemblyData> woaDataList)
        {
            if (woaDataList.Count == 0 || cell.CellMachineList.Count == 0 || cell.CellMachineList.Count < woaDataList.Count)
                return false;

            int start = 0;

            for (int w = 0; w < woaDataList.Count; w++)
            {
                WorkOrderAssemblyData woa = woaDataList[w];
                if (start == cell.CellMachineList.Count)
                    return false;
                for (int i = start; i < cell.CellMachineList.Count; i++)
                {
                    CellMachine cm = cell.CellMachineList[i];
                    if (cm.Machine.WorkCenterFK == woa.WorkOrderAssembly_WorkCenterFK)
                    {
                        start = i + 1;
                        break;
                    }

                    // Reaching the last machine without a match means this assembly cannot be
                    // placed.
                    if (i == (cell.CellMachineList.Count - 1))
                        return false;
                }
            }
            return true;
        }
        #endregion

        #region Schedule functionality (Control methods/events/sorting)
        #region Schedule Control Methods

        //Schedule WorkOrderRelease
        private void ScheduleWorkOrderRelease(WorkOrderReleaseData worData)
        {
            //confirm WO can be scheduled under cell
            if (_selectedCellItem == null)
            {
                // No placement is attempted without a selected cell.
                UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("CellMain", "WarningSelectACell"));
                return;
            }
            else
            {
                //health check for work center mismatch
                if (worData.WOAssemblyDataOrderedList == null)
                    worData.WOAssemblyDataOrderedList = _woaManager.FindWorkOrderAssemblyDataByCondition(null,
                        worData.WorkOrderRelease_WorkOrderReleasePK, null, null, null, null, null, null, null, null);

                // The sequence is validated before anything is changed, so a rejected release
                // leaves all collections untouched.
                if (!ValidWorkOrderSequence(_selectedCellItem.Cell, worData.WOAssemblyDataOrderedList))
                {
                    UIManager.UIManager.ShowWarningMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("CellMain", "WarningInvalidSequence"));
                    return;
                }
            }

            //Find suiteable machine in cell for Work Center
            List<ScheduleDetail> woSchDetails = new List<ScheduleDetail>();
            // Same forward scan as ValidWorkOrderSequence, but a machine must also have a tab. If
            // none does, tempMachine stays null, and if CreateScheduleDetail then returns null the
            // method returns before any detail reaches the chart.
            int start = 0;
            for (int i = 0; i < worData.WOAssemblyDataOrderedList.Count; i++)
            {
                WorkOrderAssemblyData woa = worData.WOAssemblyDataOrderedList[i];
                Machine tempMachine = null;
                for (int j = start; j < _selectedCellItem.Cell.CellMachineList.Count; j++)
                {
                    CellMachine cm = _selectedCellItem.Cell.CellMachineList[j];
                    if (cm.Machine.WorkCenterFK == woa.WorkOrderAssembly_WorkCenterFK
                        && ScheduledTabControl.Items.Cast<MachineScheduleTabItem>().Any(tabItem => tabItem.Machine.Equals(cm.Machine)))
                    {
                        tempMachine = cm.Machine;
                        start = j + 1;
                        break;
                    }
                }
                //Create new schedule detail and Attach WOR to Cell
                ScheduleDetail sd = WhiteBoardUtil.CreateScheduleDetail(tempMachine, woa, _schedule);
                //Health Check if no machien was available exit
                if (sd == null)
                    return;
                // Links each new detail to the release so UnScheduleWorkOrderRelease can find it
                // again.
                sd.WorkOrderReleaseFK = worData.WorkOrderRelease_WorkOrderReleasePK;
                woSchDetails.Add(sd);
            }

            // Second pass: each detail is placed in the chart under its machine header and added
            // to that machine's tab.
            foreach (ScheduleDetail scheduleDetail in woSchDetails)
            {
                MachineScheduleTabItem scheduledMachine = null;
                foreach (MachineScheduleTabItem tabItem in ScheduledTabControl.Items)
                {
                    if (tabItem.Machine.Equals(scheduleDetail.Machine))
                    {
                        scheduledMachine = tabItem;
                        break;
                    }
                }

                ScheduleGanttTask task = new ScheduleGanttTask(scheduleDetail);
                task.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Task_PropertyChanged);
                task.Indentation = 1;

                //Place the task at end of other tasks
                int machineTaskPos = ScheduleGanttChart.Tasks.IndexOf(new MachineGanttTask(scheduleDetail.Machine));
                if (machineTaskPos >= 0)
                {
                    MachineGanttTask machineTask = (MachineGanttTask)ScheduleGanttChart.Tasks[machineTaskPos];
                    task.Schedule = machineTask.Schedule;
                    //Find last position
                    int lastPos = -1;
                    //Loop through the inner loop of tasks
                    for (int i = machineTaskPos + 1; i < ScheduleGanttChart.Tasks.Count; i++)
                    {
                        if (ScheduleGanttChart.Tasks[i].GetType().Equals(typeof(MachineGanttTask)))
                        {
                            lastPos = i - 1;
                            break;
                        }
                        lastPos = i;
                    }

                    //Add after other tasks $ set depedency only if there is at least ONE task under machine
                    if (lastPos != machineTaskPos && lastPos != -1)
                    {
                        ScheduleGanttTask previousTask = ScheduleGanttChart.Tasks[lastPos] as ScheduleGanttTask;
                        // The new task follows the machine's last task with a finish-to-start link
                        // and no lag.
                        ScheduleDetailPredecessor scheduleDetailPredecessor = new ScheduleDetailPredecessor();
                        scheduleDetailPredecessor.Predecessor = previousTask.ScheduleDetail;
                        scheduleDetailPredecessor.Successor = task.ScheduleDetail;
                        scheduleDetailPredecessor.LagMintues = 0;
                        scheduleDetailPredecessor.DependencyType = (int)ScheduleDetailPredecessor.Dependency.FinishStart;
                        task.ScheduleDetail.PredecessorList.Add(scheduleDetailPredecessor);
                        task.SetPredecessors();
                        ScheduleGanttChart.InsertTask(lastPos + 1, task);
                    }
                    //Otherwise set start time to current time and add at end (after machine task position)
                    else
                    {
                        // A machine with no tasks yet starts the new task at the server's current
                        // date.
                        task.Start = Lorrania.Client.Util.Util.GetServerDate();
                        ScheduleGanttChart.InsertTask(machineTaskPos + 1, task);
                    }
                }
                else
                {
                    //machine task does not exist add machine task first and then task
                    MachineGanttTask machineTask = new MachineGanttTask(scheduleDetail.Machine);
                    // The header takes the schedule of the machine's tab, and the task shares it.
                    machineTask.Schedule = scheduledMachine.Schedule;
                    machineTask.Indentation = 0;
                    task.Schedule = machineTask.Schedule;
                    ScheduleGanttChart.AddTask(machineTask);
                    ScheduleGanttChart.AddTask(task);
                    task.Start = Lorrania.Client.Util.Util.GetServerDate();
                }

                //Repeat to avoid update issue
                task.Start = task.Start.AddMilliseconds(1);
                task.Start = task.Start.AddMilliseconds(-1);

                // The tab collection is what UnScheduleWorkOrderRelease searches, so it must get
                // every task added to the chart.
                scheduledMachine.ScheduledTasks.Add(task);
            }

            // Setting the cell key and ChangesMade moves the release to the scheduled grid and
            // makes the save include it.
            worData.WorkOrderRelease_CellFK = _selectedCellItem.Cell.CellPK;
            worData.ChangesMade = true;
            _availableWorkOrderReleases.Remove(worData);
            _scheduledWorkorderReleases.Add(worData);

            ChangedStatus(true);
        }

        //Un-schedule work order release
        private void UnScheduleWorkOrderRelease(WorkOrderReleaseData worData)
        {
            // Reverses ScheduleWorkOrderRelease: clears the cell key, moves the release back to
            // available, and removes its tasks from every tab and from the chart.
            worData.ChangesMade = true;
            worData.WorkOrderRelease_CellFK = null;
            _availableWorkOrderReleases.Add(worData);
            _scheduledWorkorderReleases.Remove(worData);

            //Clear All Scheduled ScheduleDetails
            foreach (MachineScheduleTabItem tabItem in ScheduledTabControl.Items)
            {
                // Matches are collected first because ScheduledTasks cannot be changed while it is
                // being enumerated.
                List<ScheduleGanttTask> scheduledTasks = new List<ScheduleGanttTask>();
                //Find all machines with work order releae
                foreach (ScheduleGanttTask task in tabItem.ScheduledTasks)
                {
                    if (task.ScheduleDetail.WorkOrderReleaseFK == worData.WorkOrderRelease_WorkOrderReleasePK)
                        scheduledTasks.Add(task);
                }
                //Remove from Task
                foreach (ScheduleGanttTask t in scheduledTasks)
                {
                    tabItem.ScheduledTasks.Remove(t);
                    DeleteScheduleTask(t);
                }
            }
            ChangedStatus(true);
        }
        #endregion

        #region Delete Schedules that are displayed
        /// <summary>
        /// Removes the machine header too when this task is its only child, that is when the entry
        /// before is a header and the entry after is another header or the end. Example: M1, t1,
        /// M2, t2; deleting t1 removes M1 and t1, leaving M2, t2. The task itself is removed by
        /// reference, so the shifted index does not matter.
        /// </summary>
        private void DeleteScheduleTask(ScheduleGanttTask scheduleGanttTask)
        {
            int taskPosition = _scheduledGanttTasks.IndexOf(scheduleGanttTask);
            //(only if no other child tasks)Remove machne task
            if (_scheduledGanttTasks[taskPosition - 1].GetType().Equals(typeof(MachineGanttTask)))
            {
                if (taskPosition + 1 >= _scheduledGanttTasks.Count ||
                    _scheduledGanttTasks[taskPosition + 1].GetType().Equals(typeof(MachineGanttTask)))
                    _scheduledGanttTasks.RemoveAt(taskPosition - 1);
            }

            _scheduledGanttTasks.Remove(scheduleGanttTask);
            //Only add to deleted schedule details if it existed on the DB
            if (!scheduleGanttTask.ScheduleDetail.IsNew)
                _deletedScheduleDetails.Add(scheduleGanttTask.ScheduleDetail);

            //Change detected when deleting task manually
            ChangedStatus(true);
        }

        private void ClearAllScheduled()
        {
            // Stored details are cleared only after confirmation and only when a cell is selected;
            // the reload runs in both cases.
            if (!UIManager.UIManager.ShowConfirmationMessageBox(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("WhiteboardMain", "ConfirmClearAllSchedule")))
                return;

            if (_selectedCellItem != null)
                _scheduleDetailManager.ClearWhiteboardWorkCenterSchedule(_schedule.Id, _selectedCellItem.Cell.Id);

            RefreshScheduleData();
        }
        #endregion
        #region Schedule Save Method
        private void CheckSaveEdit()
        {
            // The user is prompted only when there are unsaved changes.
            if (ScheduleChanged && UIManager.UIManager.ShowSaveConfirmationMessage())
            {
                SaveSchedule();
            }
        }

        private void SaveSchedule()
        {
            // The exact type check keeps only ScheduleGanttTask entries, so machine headers are
            // not saved as details.
            List<ScheduleDetail> scheduleDetails = new List<ScheduleDetail>();
            foreach (GanttTask task in ScheduleGanttChart.Tasks)
            {
                if (task.GetType().Equals(typeof(ScheduleGanttTask)))
                {
                    ScheduleGanttTask sgTask = task as ScheduleGanttTask;
                    scheduleDetails.Add(sgTask.ScheduleDetail);
                }
            }
            // Whether the save succeeds or fails, the deleted list is cleared and the data
            // reloaded, so the grids then show stored data.
            try
            {
                _woReleaseManager.SaveFromCellMain(_workorderReleases, scheduleDetails, _deletedScheduleDetails);
                UIManager.UIManager.ShowSuccessSaveMessage();
            }
            catch
            {
                UIManager.UIManager.ShowFailSaveMessageBox();
            }
            _deletedScheduleDetails.Clear();
            RefreshScheduleData();
        }
        #endregion
        #region Schedule Events
        private void AddAvailableButton_Click(object sender, RoutedEventArgs e)
        {
            // ObjectData on the grid button carries the release of its row.
            var dataGridButton = sender as LorraniaDataGridButton;
            WorkOrderReleaseData workOrderRelease = dataGridButton.ObjectData as WorkOrderReleaseData;

            ScheduleWorkOrderRelease(workOrderRelease);
        }

        /// <summary>
        /// Expand/collapse Grid Heights
        /// </summary>
        private void SetGridHeights(object sender)
        {
            // IsProcessing makes Expander_Expanded ignore events raised when this method sets
            // IsExpanded itself.
            this.IsProcessing = true;
            //Expander grid actual height than subtract by row 1 (filters) and row 3 header
            double total = ExpanderGrid.ActualHeight, header = 35;
            double filters = ExpanderGrid.RowDefinitions[1].ActualHeight;

            //Available expander, maximize and collapse other expander
            if (sender.Equals(AvailableExpander))
            {
                if (AvailableExpander.IsExpanded)
                {
                    // Reopening the available grid gives row 2 whatever its stored height leaves
                    // over, and row 0 takes the rest.
                    ExpanderGrid.RowDefinitions[2].Height = new GridLength(total - _availableGridHeight - filters);
                    ExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    // Collapsing the available grid forces the scheduled one open. Example: total
                    // 800 and filters 100 give row 2 a height of 800 - 35 - 100 = 665.
                    if (ScheduledExpander.IsExpanded)
                        _availableGridHeight = ExpanderGrid.RowDefinitions[0].ActualHeight;
                    ExpanderGrid.RowDefinitions[0].Height = new GridLength(header);

                    ScheduledExpander.IsExpanded = true;
                    //We have to do this to prevent against miss calculations
                    ExpanderGrid.RowDefinitions[2].Height = new GridLength(total - header - filters);
                }
            }//Show expander, maximize and collapse other expander
            else if (sender.Equals(ScheduledExpander))
            {
                if (ScheduledExpander.IsExpanded)
                {
                    ExpanderGrid.RowDefinitions[2].Height = new GridLength(_bookedGridHeight);
                    ExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    // Collapsing the scheduled grid stores its height for reopening and forces the
                    // available grid open.
                    if (AvailableExpander.IsExpanded)
                        _bookedGridHeight = ExpanderGrid.RowDefinitions[2].ActualHeight;

                    ExpanderGrid.RowDefinitions[2].Height = new GridLength(header);
                    AvailableExpander.IsExpanded = true;
                    ExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                }
            }
            //Filter Expander, dynamically adjust
            else if (sender.Equals(FilterExpander))
            {
                //Expand
                if (FilterExpander.IsExpanded)
                {
                    if (AvailableExpander.IsExpanded)
                        ExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                    else
                        ExpanderGrid.RowDefinitions[2].Height = new GridLength(ExpanderGrid.RowDefinitions[2].Height.Value - _filterGridHeight + header);
                }
                //collapse
                else
                {
                    // Collapsing the filters stores their height. If the available grid is open
                    // its star row takes the space; otherwise row 2 grows by that height minus 35,
                    // e.g. a 150 filter area adds 115.
                    _filterGridHeight = FilterExpander.ActualHeight;
                    if (AvailableExpander.IsExpanded)
                        ExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                    else
                        ExpanderGrid.RowDefinitions[2].Height = new GridLength(ExpanderGrid.RowDefinitions[2].Height.Value + _filterGridHeight - header);
                }
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// Method to keep track of change status of schedule data.
        /// If changes are made user will not be allwo to swith the control without saving or ignoring changes
        /// </summary>
        /// <param name="value"></param>
        protected void ChangedStatus(bool value)
        {
            // All changes to the flag go through here so the Save and Reset buttons stay in step
            // with it.
            ScheduleChanged = value;

            this.SetMainButtonsStatus();
        }
        #endregion

        #region Schedule event handlers
        protected override void SetMainButtonsStatus()
        {
            // Save and Reset are enabled only while there are unsaved changes.
            ResetGanttButton.IsEnabled = ScheduleChanged;
            SaveGanttButton.IsEnabled = ScheduleChanged;
        }

        /// <summary>
        /// Captured in HeaderGrid_Loaded so its width can follow the scheduled expander.
        /// </summary>
        private Grid HeaderGrid;

        #endregion
        private void MainListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes are skipped while the control is busy.
            if (!this.IsProcessing)
                OnCellChanged();
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            PerformSearch();
        }

        private void SearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter runs or continues the search; any other key drops the match list so the next
            // search uses the new text.
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                PerformSearch();
            }
            else
                _matchingListViewItem = null;
        }

        private void Filter_Click(object sender, RoutedEventArgs e)
        {
            // Refills only the cell list; the schedule controls stay as they are until the
            // selection changes.
            FillCellListView();
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // Events are ignored before the control has loaded and while SetGridHeights itself is
            // running.
            if (!this.IsLoaded || this.IsProcessing)
                return;
            else
                SetGridHeights(sender);
        }

        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the selected cell's releases with the current filters and discards any
            // unsaved edits.
            RefreshScheduleData();
        }

        private void BookedExpander_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (HeaderGrid != null)
                HeaderGrid.Width = this.ScheduledExpander.ActualWidth;
        }

        private void HeaderGrid_Loaded(object sender, RoutedEventArgs e)
        {
            this.HeaderGrid = sender as Grid;
            // Null arguments are passed because the handler does not read them.
            BookedExpander_SizeChanged(null, null);
        }

        private void ClearAllScheduledButton_Click(object sender, RoutedEventArgs e)
        {
            ClearAllScheduled();
        }

        private void ShowBarGraphsCheckBox_Click(object sender, RoutedEventArgs e)
        {
            SetGraphDisplay();
        }

        private void ResetGanttButton_Click(object sender, RoutedEventArgs e)
        {
            // Resets by reloading stored data for the selected cell.
            RefreshScheduleData();
        }
        
        private void SaveGanttButton_Click(object sender, RoutedEventArgs e)
        {
            SaveSchedule();
        }

        private void Task_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any task property change enables Save and Reset.
            ChangedStatus(true);
        }

        private void RemoveScheduledButton_Click(object sender, RoutedEventArgs e)
        {
            // The direct cast requires the sender to be a LorraniaDataGridButton; its ObjectData
            // holds the row's release.
            LorraniaDataGridButton dataGridButton = (LorraniaDataGridButton)sender;
            WorkOrderReleaseData wor = dataGridButton.ObjectData as WorkOrderReleaseData;

            UnScheduleWorkOrderRelease(wor);
        }
        #endregion
    }
}
