/*
 * Runs a whiteboard scheduling screen. A tree of departments or work centers sits on one side. For
 * the chosen work center, a grid lists unscheduled work-order assemblies, and per-machine tabs and
 * a Gantt chart show what is scheduled. Picking a work center first offers to save pending edits,
 * then builds one tab per machine from the whiteboard schedule's resources and reloads the grid
 * and the chart. Adding, deleting or clearing tasks updates _scheduledGanttTasks,
 * _nonscheduledWorkOrderAssembly and _deletedScheduleDetails together and raises the changed flag,
 * which enables Save and Reset. Saving sends the chart's details and the pending deletions to the
 * detail manager, then reloads everything from the server.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.Controls;
using Lorrania.Client.GanttChart;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;


namespace Lorrania.WorkOrders.Scheduling.WhiteBoardControls
{

    /// <summary>
    /// Interaction logic for WhiteboardMain.xaml
    /// </summary>
    public partial class WhiteboardMain : LorraniaMaintenanceWindowUserControl
    {

        #region Constructor

        public WhiteboardMain()
        {
            InitializeComponent();
        }

        #endregion

        #region Fields

        /// <summary>
        /// Service managers are fetched from the shared factory when the control is constructed.
        /// Every load, clear and save in this control goes through them.
        /// </summary>
        IDepartmentManager _departmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
        IMachineManager _machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
        IWorkOrderAssemblyManager _workorderAssemblyManager = ManagerFactory.GetInstance().GetManager<IWorkOrderAssemblyManager>();
        IScheduleDetailManager _scheduleDetailManager = ManagerFactory.GetInstance().GetManager<IScheduleDetailManager>();
        IScheduleResourceManager _scheduleResourceManager = ManagerFactory.GetInstance().GetManager<IScheduleResourceManager>();
        IScheduleManager _scheduleManager = ManagerFactory.GetInstance().GetManager<IScheduleManager>();

        /// <summary>
        /// Top-level rows bound to MainListView, rebuilt by FillMainListView. Search, CollapseAll
        /// and graph toggling use them as roots. In department view CollapseAll casts each entry to
        /// DepartmentListViewItem.
        /// </summary>
        List<WhiteboardListViewItem> MainListViewItems = new List<WhiteboardListViewItem>();
        /// <summary>
        /// Persisted details removed from the chart since the last load. They are passed to the
        /// save call as deletions and cleared on every reload. Details that are still new are never
        /// added here.
        /// </summary>
        List<ScheduleDetail> _deletedScheduleDetails = new List<ScheduleDetail>();
        /// <summary>
        /// Resources of the whiteboard schedule, loaded once in Initialize. Each resource whose
        /// machine belongs to the selected work center gets one machine tab.
        /// </summary>
        List<ScheduleResource> whiteboardScheduleResources = new List<ScheduleResource>();

        /// <summary>
        /// Cursor over the matches of the current search. Any key other than Return resets it to
        /// null, so the next search is rebuilt from the edited text.
        /// </summary>
        IEnumerator<WhiteboardListViewItem> _matchingListViewItem;
        /// <summary>
        /// Item highlighted by the last search step, kept so the next step can remove its
        /// highlight.
        /// </summary>
        WhiteboardListViewItem CurrentSearchItem = null;

        /// <summary>
        /// Only one department is kept expanded at a time, and this field tracks which one.
        /// </summary>
        DepartmentListViewItem _expandedDepartment = null;

        WorkCenterListViewItem _selectedWorkCenter;
        Machine _selectedMachine;
        MachineScheduleTabItem _selectedMachineTab;

        /// <summary>
        /// Bound to AvailableDataGrid. Assemblies leave it when scheduled and return to it when
        /// their task is deleted.
        /// </summary>
        ObservableCollection<WorkOrderAssemblyData> _nonscheduledWorkOrderAssembly;
        /// <summary>
        /// Flat, ordered list bound to the Gantt chart. Each MachineGanttTask row is followed by
        /// its ScheduleGanttTask rows until the next machine row. The delete and clear logic
        /// depends on this ordering.
        /// </summary>
        ObservableCollection<GanttTask> _scheduledGanttTasks;

        Schedule _schedule;
        /// <summary>
        /// Set only through ChangedStatus. When true, Save and Reset are enabled and a save prompt
        /// appears before the work center changes.
        /// </summary>
        bool ScheduleChanged;

        /// <summary>
        /// Pixel height given to the grid row of a collapsed expander.
        /// </summary>
        double _expanderMinHeight = 35.0;
        /// <summary>
        /// Expander heights captured on load and after a splitter drag. They are restored when both
        /// expanders are open.
        /// </summary>
        double _availableGridHeight;
        double _clockedInToGridHeight;

        #endregion

        #region Methods

        /// <summary>
        /// Resources are loaded before the base initialization and before the list is built.
        /// Selecting a work center in that list leads to CreateMachineTabItems, which reads them.
        /// </summary>
        public override void Initialize()
        {
            LoadWhiteboardScheduleResources();
            base.Initialize();

            FillMainListView();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();

            //Load additional filters
            LoadWorkOrderStatusCombo();
            LoadBOMSortingCombo();
            LoadSequenceStatusCombo();
        }

        /// <summary>
        /// Binds the filter to a key/value list, showing Value, selecting by Key and defaulting to
        /// All.
        /// </summary>
        private void LoadSequenceStatusCombo()
        {
            IsProcessing = true;
            FilterSequenceStatus.ComboBox.ItemsSource = null;
            FilterSequenceStatus.ComboBox.ItemsSource = Lorrania.Client.Dictionary.SequenceStatusFilterDictionary.SequenceStatusList;
            FilterSequenceStatus.ComboBox.DisplayMemberPath = "Value";
            FilterSequenceStatus.ComboBox.SelectedValuePath = "Key";
            FilterSequenceStatus.ComboBox.SelectedValue = SequenceStatusFilter.All;
            IsProcessing = false;
        }

        private void LoadBOMSortingCombo()
        {
            IsProcessing = true;
            FilterBOMSortingComboBox.ComboBox.ItemsSource = null;
            FilterBOMSortingComboBox.ComboBox.ItemsSource = Lorrania.Client.Dictionary.BOMSortingDictionary.BOMSortingList;
            FilterBOMSortingComboBox.DisplayMemberPath = "Value";
            FilterBOMSortingComboBox.ComboBox.SelectedValuePath = "Key";
            IsProcessing = false;
        }

        /// <summary>
        /// Offers only two statuses, found in the cached list by codes "002" and "003", with the
        /// first preselected. If a code is not in the cache, null is added in its place.
        /// </summary>
        private void LoadWorkOrderStatusCombo()
        {
            IsProcessing = true;
            List<WorkOrderStatus> woStatusList = new List<WorkOrderStatus>();
            WorkOrderStatus statusReleased = null, statusStarted = null;
            foreach (WorkOrderStatus wos in CachedData.WorkOrderStatusList)
            {
                if (wos.Code == "002")
                    statusReleased = wos;
                else if (wos.Code == "003")
                    statusStarted = wos;
            }

            woStatusList.Add(statusReleased);
            woStatusList.Add(statusStarted);

            FilterWorkOrderStatusComboBox.ComboBox.ItemsSource = woStatusList;
            FilterWorkOrderStatusComboBox.DisplayMemberPath = "Description";
            FilterWorkOrderStatusComboBox.ComboBox.SelectedItem = statusReleased;
            IsProcessing = true;
        }

        /// <summary>
        /// Uses the cached whiteboard schedule, or creates one through WhiteBoardUtil when the
        /// cache has none, then loads its resources by id. Every later load, clear and save reads
        /// _schedule.
        /// </summary>
        private void LoadWhiteboardScheduleResources()
        {
            _schedule = CachedData.ScheduleWhiteBoard;
            if (_schedule == null)
                _schedule = WhiteBoardUtil.CreateWhiteboardSchedule();
            whiteboardScheduleResources = _scheduleResourceManager.FindByScheduleID(_schedule.Id);
        }

        /// <summary>
        /// Department view passes the "my department only" flag and both selection callbacks, so
        /// department and work-center rows can report clicks. Work-center view passes only the
        /// work-center callback. If neither radio is checked, the previous rows are rebound
        /// unchanged.
        /// </summary>
        private void FillMainListView()
        {

            //Department View
            if (DepartmentViewRadio.IsChecked == true)
            {
                MainListViewItems = WhiteBoardUtil.BuildWhiteboardDepartments(
                    MyDepartmentOnlyRadio.IsChecked == true,
                    WhiteboardWCOnlyCheckBox.IsChecked == true,
                    ShowBarGraphsCheckBox.IsChecked == true,
                    DepartmentSelected,
                    WorkCenterSelected);
            }
            else if (WorkCenterViewRadio.IsChecked == true)
            {
                MainListViewItems = WhiteBoardUtil.BuildWhiteboardWorkCenters(
                    WhiteboardWCOnlyCheckBox.IsChecked == true,
                    ShowBarGraphsCheckBox.IsChecked == true,                    
                    WorkCenterSelected);
            }

            MainListView.ItemsSource = MainListViewItems;
        }

        /// <summary>
        /// Each call moves to the next match. When the cursor is missing or used up, the match list
        /// is rebuilt, so repeated searches cycle and wrap. With matches A and B: the first call
        /// builds the list and lands on A, the second moves to B, and the third reaches the end,
        /// rebuilds and lands on A again.
        /// </summary>
        private void PerformSearch()
        {
            //First, move the enumerator
            if (_matchingListViewItem == null || !_matchingListViewItem.MoveNext())
            {
                //then verify the enum creation
                VerifyMatchingEnumerator();
            }

            // After a rebuild that found nothing, Current is null, so only the old highlight is
            // cleared before returning.
            var item = _matchingListViewItem.Current;
            //If there was a previous selection, reset it.
            if (CurrentSearchItem != null)
            {
                CurrentSearchItem.UnHighlightSearch();
            }

            CurrentSearchItem = null;

            if (item == null)
            {
                return;
            }

            CurrentSearchItem = item;

            item.HighlightSearch();

            // Everything is collapsed before scrolling so positions are computed against a known
            // layout. A work-center match then re-expands only its own department.
            CollapseAll();
            if (item.GetType().Equals(typeof(DepartmentListViewItem)))
            {
                MainListView.ScrollToCenterOfView(item);
            }

            else if (item.GetType().Equals(typeof(WorkCenterListViewItem)))
            {
                CenterWorkCenterListViewItem((WorkCenterListViewItem)item);
            }
        }

        /// <summary>
        /// A work center inside a department is reached in steps. Its department is expanded and
        /// centered, and layout is forced so the expanded children have positions. The view is then
        /// offset by the item's position in its parent StackPanel times the collapsed row height.
        /// For example, the child at index 2 lands (2 + 1) * MINIMIZED_HEIGHT below the department.
        /// A work center without a department is centered directly.
        /// </summary>
        private void CenterWorkCenterListViewItem(WorkCenterListViewItem wcItem)
        {
            if (wcItem.DepartmentListViewItem != null)
            {
                //Expand the deparment if needed
                DepartmentSelected(wcItem.DepartmentListViewItem);

                //Set Department as center item and calculate offset to wcItem within expanded wcList
                MainListView.ScrollToCenterOfView(wcItem.DepartmentListViewItem);
                MainListView.UpdateLayout();

                StackPanel s = wcItem.Parent as StackPanel;
                int childIndex = s.Children.IndexOf(wcItem);

                MainListView.ScrollToVerticalOffset(wcItem.DepartmentListViewItem, (childIndex + 1) * WorkCenterListViewItem.MINIMIZED_HEIGHT);
            }
            else
            {
                MainListView.ScrollToCenterOfView(wcItem);
            }
        }

        /// <summary>
        /// Matches are collected from every root, parents before their children, using the trimmed,
        /// lower-cased text. The enumerator is moved onto the first match here, so PerformSearch
        /// can read Current without another MoveNext.
        /// </summary>
        private void VerifyMatchingEnumerator()
        {
            //Since some of the matches are already collapsed they can't be highlighted or
            //scrolled to in the display.  The search will work best when the listview
            //is fully expanded
            List<WhiteboardListViewItem> matches = new List<WhiteboardListViewItem>();
            foreach (var i in MainListViewItems)
            {
                matches.AddRange(FindMatches(SearchTextBox.Text.Trim().ToLower(), i));
            }
            _matchingListViewItem = matches.GetEnumerator();

            if (!_matchingListViewItem.MoveNext())
            {
                MessageBox.Show("No Matches Found", "No Matches", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Lazy recursive walk that yields the item when ContainKey accepts the text, then each
        /// child's matches in child order.
        /// </summary>
        private IEnumerable<WhiteboardListViewItem> FindMatches(String searchText, WhiteboardListViewItem item)
        {
            if (item.ContainKey(searchText))
            {
                yield return item;
            }
            foreach (var child in item.Children)
            {
                foreach (var match in FindMatches(searchText, child))
                {
                    yield return match;
                }
            }
        }

        private void ExpandDepartment(DepartmentListViewItem li)
        {
            _expandedDepartment = li;
            li.WorkCenterExpander.IsExpanded = true;
        }

        /// <summary>
        /// Leaves the remembered department open when it is the one about to be expanded.
        /// _expandedDepartment is overwritten by ExpandDepartment, not cleared here.
        /// </summary>
        private void CollapseExpandedDepartment(DepartmentListViewItem butThis)
        {
            if (_expandedDepartment != null && !_expandedDepartment.Equals(butThis))
            {
                _expandedDepartment.WorkCenterExpander.IsExpanded = false;
            }
        }

        private void UnselectCurrentWorkCenter()
        {
            if (_selectedWorkCenter != null)
            {
                _selectedWorkCenter.SetUnselected();
            }
        }

        /// <summary>
        /// Collapses the WorkCenterExpander of each DepartmentListViewItem in MainListViewItems
        /// (if the DepartmentView radio button is checked)
        /// </summary>
        private void CollapseAll()
        {
            // The layout update after collapsing lets later scroll calculations see the collapsed
            // sizes.
            if (MainListViewItems.Count > 0)
            {
                if (DepartmentViewRadio.IsChecked == true)
                {
                    foreach (DepartmentListViewItem dept in MainListViewItems)
                    {
                        dept.WorkCenterExpander.IsExpanded = false;
                    }
                }
            }
            _expandedDepartment = null;
            MainListView.UpdateLayout();
        }

        private void SetGraphDisplay()
        {
            foreach (WhiteboardListViewItem item in MainListViewItems)
            {
                SetGraphDisplay(item, ShowBarGraphsCheckBox.IsChecked == true);
            }
        }

        /// <summary>
        /// Applies the bar-graph flag to the item and, recursively, to all its descendants.
        /// </summary>
        private void SetGraphDisplay(WhiteboardListViewItem item, bool show)
        {
            item.ShowGraph(show);
            if (item.Children != null)
            {
                foreach (WhiteboardListViewItem wc in item.Children)
                {
                    SetGraphDisplay(wc, show);
                }
            }
        }

        /// <summary>
        /// Order matters. Pending edits are offered for saving while _selectedWorkCenter and the
        /// chart still hold the old work center. Only then are the new selection, tabs and data set
        /// up. The selected machine is cleared before the tabs are rebuilt.
        /// </summary>
        private void OnWorkCenterItemChanged(WorkCenterListViewItem wcListViewItem)
        {
            CheckSaveEdit();

            UnselectCurrentWorkCenter();
            _selectedWorkCenter = wcListViewItem;
            _selectedMachine = null;

            wcListViewItem.SetSelected();

            CreateMachineTabItems(wcListViewItem.WorkCenter);

            RefreshScheduleData();
        }

        /// <summary>
        /// Tabs are rebuilt from the cached resources, filtered by each machine's work-center key.
        /// Each tab's delete and clear events are routed back here, so edits made on a tab update
        /// the shared chart list.
        /// </summary>
        private void CreateMachineTabItems(WorkCenter workCenter)
        {
            ScheduledTabControl.Items.Clear();
            if (workCenter != null)
            {
                List<ScheduleResource> machineSchedules =
                    whiteboardScheduleResources.FindAll(sr => sr.Machine.WorkCenterFK == workCenter.Id);
                foreach (ScheduleResource schedule in machineSchedules)
                {
                    MachineScheduleTabItem item = new MachineScheduleTabItem(schedule,true);
                   item.DeleteScheduleTaskEvent += new MachineScheduleTabItem.DeleteScheduleTaskDelegate(DeleteScheduleTask);
                   item.ClearMachineEvent += new MachineScheduleTabItem.ClearMachineDelegate(ClearMachineEvent);
                   ScheduledTabControl.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Finds the machine's header row, collects the schedule rows after it up to the next
        /// machine row, then deletes them one by one. Collecting first is needed because
        /// DeleteScheduleTask removes items from the list being scanned. If the machine has no row,
        /// nothing is deleted, but the schedule is still marked changed.
        /// </summary>
        private void ClearMachineEvent(Machine machine)
        {
            MachineGanttTask machineTask = (MachineGanttTask)_scheduledGanttTasks.FirstOrDefault(ganttTask =>
                                                                                           {
                                                                                               if (ganttTask.GetType().Equals(typeof(MachineGanttTask)))
                                                                                               {
                                                                                                   MachineGanttTask mGanttTask =
                                                                                                       (MachineGanttTask) ganttTask;
                                                                                                   return mGanttTask.Machine.Equals(machine);
                                                                                               }
                                                                                               return false;
                                                                                           });
            int machineIndex = _scheduledGanttTasks.IndexOf(machineTask);
            if(machineIndex >= 0)
            {
                List<ScheduleGanttTask> scheduledByMachine = new List<ScheduleGanttTask>();
               
                 for(int i = machineIndex + 1; i < _scheduledGanttTasks.Count; i ++)
                 {
                     GanttTask gTask = _scheduledGanttTasks[i];
                     if(gTask.GetType().Equals(typeof(MachineGanttTask)))
                     {
                        break;
                     }
                     else if(gTask.GetType().Equals(typeof(ScheduleGanttTask)))
                     {
                         scheduledByMachine.Add((ScheduleGanttTask) gTask);
                     }
                 }

                foreach(var ganttTask in scheduledByMachine)
                {
                    DeleteScheduleTask(ganttTask);
                }
            }

            ChangedStatus(true);
        }

        /// <summary>
        /// When this task is its machine's only row, the machine header goes too: the row above is
        /// a machine row and the row below is past the end or another machine row. With [M1, T1,
        /// M2, T2], deleting T1 removes M1 and then T1, leaving [M2, T2]. The header is removed
        /// first by index, so the task is then removed by reference because its index has shifted.
        /// </summary>
        private void DeleteScheduleTask(ScheduleGanttTask scheduleGanttTask)
        {
           
            //check if its last task delete machine task with it
            int taskIndex = _scheduledGanttTasks.IndexOf(scheduleGanttTask);
            if(_scheduledGanttTasks[taskIndex - 1].GetType().Equals(typeof(MachineGanttTask)))
            {
                if ((taskIndex + 1) >= _scheduledGanttTasks.Count || _scheduledGanttTasks[taskIndex + 1].GetType().Equals(typeof(MachineGanttTask)))
                {
                    _scheduledGanttTasks.RemoveAt(taskIndex - 1);
                }
            }

            _scheduledGanttTasks.Remove(scheduleGanttTask);
            // Only persisted details need a delete on save. A new detail simply disappears with
            // its task.
            if (!scheduleGanttTask.ScheduleDetail.IsNew)
                _deletedScheduleDetails.Add(scheduleGanttTask.ScheduleDetail);

            // The assembly is fetched again and given the current BOM sorting before it goes back
            // into the available grid.
            WorkOrderAssemblyData woa = _workorderAssemblyManager.FindWorkOrderAssemblyDataById(scheduleGanttTask.ScheduleDetail.WorkOrderAssemblyFK.Value);
            woa.SortingBOM = (BOMSorting?)FilterBOMSortingComboBox.ComboBox.SelectedValue;
            _nonscheduledWorkOrderAssembly.Add(woa);

            ChangedStatus(true);
        }

        /// <summary>
        /// Reloading from the server discards unsaved edits, so the changed flag is reset.
        /// </summary>
        private void RefreshScheduleData() 
        {
            PopulateScheduledControls();
            ChangedStatus(false);
        }

        /// <summary>
        /// The available grid shows assemblies matching the filters for the current division and
        /// work center, minus those that already have a whiteboard detail here. The chart gets, for
        /// each tab in tab order, a machine row followed by its details. A machine with no details
        /// gets no chart row but still gets an empty tab list.
        /// </summary>
        private void PopulateScheduledControls() 
        {            
            // Pending deletions are cleared because the chart is about to be rebuilt from the
            // server.
            _deletedScheduleDetails.Clear();

            if ( _selectedWorkCenter == null || _selectedWorkCenter.WorkCenter == null)
                return;

            List<WorkOrderAssemblyData> woAssemblyList =
               _workorderAssemblyManager.FindWorkOrderAssemblyDataByCondition(
               new System.Nullable<int>(UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionPK),
               null,
               _selectedWorkCenter.WorkCenter,
               (WorkOrderStatus)FilterWorkOrderStatusComboBox.ComboBox.SelectedItem,
               true,
               FilterDateRange.StartDate,
               FilterDateRange.EndDate,
               (BOMSorting?)FilterBOMSortingComboBox.ComboBox.SelectedValue,
               (int?)FilterExpediter.Value,
               (SequenceStatusFilter)FilterSequenceStatus.ComboBox.SelectedValue);

            var scheduledDetails = _scheduleDetailManager.FindWhiteboardByWorkCenter(_schedule.Id, _selectedWorkCenter.WorkCenter.Id);
            // Drops any assembly whose primary key appears as the assembly key of a scheduled
            // detail. With details for keys 5 and 9, an assembly with key 5 is removed and one
            // with key 7 is kept.
            woAssemblyList = woAssemblyList.Where(woa => !scheduledDetails.Exists(sd => (sd.WorkOrderAssemblyFK == woa.WorkOrderAssembly_WorkOrderAssemblyPK))).ToList();
            _nonscheduledWorkOrderAssembly = new ObservableCollection<WorkOrderAssemblyData>(woAssemblyList);
            AvailableDataGrid.ItemsSource = _nonscheduledWorkOrderAssembly;
           
            
            _scheduledGanttTasks = new ObservableCollection<GanttTask>();
			foreach(MachineScheduleTabItem tabItem in ScheduledTabControl.Items) 
			{
                 ObservableCollection<ScheduleGanttTask> machineGanttList = new ObservableCollection<ScheduleGanttTask>();

                 ObservableCollection<ScheduleDetail> scheduleDetailList =
                     new ObservableCollection<ScheduleDetail>(
                         scheduledDetails.Where(sd => sd.MachineFK == tabItem.Machine.Id).ToList());
                 if (scheduleDetailList.Count > 0)
                 {
                     MachineGanttTask machineGanttTask = new MachineGanttTask(tabItem.Machine);
                     machineGanttTask.Schedule = tabItem.Schedule;
                     _scheduledGanttTasks.Add(machineGanttTask);
                     foreach (ScheduleDetail sd in scheduleDetailList)
                     {
                         ScheduleGanttTask task = new ScheduleGanttTask(sd);
                         // Any property change on a task, such as a drag in the chart, marks the
                         // schedule as changed.
                         task.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Task_PropertyChanged);
                         task.Schedule = machineGanttTask.Schedule;
                         task.Indentation = 1;
                         _scheduledGanttTasks.Add(task);

                         machineGanttList.Add(task);
                     }
                                             
                 }
                 tabItem.SetItemSource(machineGanttList);
            }

			ScheduleGanttChart.SetItemsSource( _scheduledGanttTasks);
        }

       

        /// <summary>
        /// Creates a detail for the selected machine and places its task after that machine's last
        /// task, linked to it through a predecessor entry with zero lag. A machine with a row but
        /// no tasks gets the task first, starting at server time. A machine with no chart row gets
        /// a new row and the task appended at the end.
        /// </summary>
        private void ScheduleToCurrentMachine(WorkOrderAssemblyData woa)
        {
            if (_selectedMachine == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WhiteboardMain", "NoMachineSelectedWarningMessage"));
                return;
            }
            
            ScheduleDetail sd = WhiteBoardUtil.CreateScheduleDetail(_selectedMachine, woa, _schedule);

            ScheduleGanttTask task = new ScheduleGanttTask(sd);
            task.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Task_PropertyChanged);
            task.Indentation = 1;

            // The lookup uses a new MachineGanttTask, so it finds an existing row only if that
            // type's equality compares by machine.
            int selectedMachineIndex = ScheduleGanttChart.Tasks.IndexOf(new MachineGanttTask(_selectedMachine));
            if (selectedMachineIndex >= 0)
            { 
                MachineGanttTask mGanttTask = (MachineGanttTask)ScheduleGanttChart.Tasks[selectedMachineIndex];
                task.Schedule = mGanttTask.Schedule;

                // Looks for the machine's last row, stopping before the next machine row or
                // running to the end. With [M1, T1, T2, M2], the machine index is 0; T1 and T2 are
                // seen, M2 stops the loop, indexPrevTask is 2 and the task goes in at 3. For [M1]
                // alone the loop never runs and it stays -1. For [M1, M2] it becomes 0.
                int indexPrevTask = -1;
                for (int i = selectedMachineIndex + 1; i < ScheduleGanttChart.Tasks.Count; i++)
                {
                    if (ScheduleGanttChart.Tasks[i].GetType().Equals(typeof(MachineGanttTask)))
                    {
                        //Last task is the one before the next machine gantttask
                        indexPrevTask = i - 1;
                        break;
                    }

                    indexPrevTask = i;
                }


                // Both -1 and the machine's own index mean the machine has no tasks yet, which the
                // else branch handles.
                if (indexPrevTask != selectedMachineIndex && indexPrevTask != -1)
                {
                    ScheduleGanttTask prevTask = ScheduleGanttChart.Tasks[indexPrevTask] as ScheduleGanttTask;
                    ScheduleDetailPredecessor predecessor = new ScheduleDetailPredecessor();
                    predecessor.Predecessor = prevTask.ScheduleDetail;
                    predecessor.Successor = task.ScheduleDetail;
                    predecessor.LagMintues = 0;
                    predecessor.DependencyType = 0;

                    task.ScheduleDetail.PredecessorList.Add(predecessor);

                    task.SetPredecessors();

                    ScheduleGanttChart.InsertTask(indexPrevTask + 1, task);
                }
                else
                {
                    task.Start = Lorrania.Client.Util.Util.GetServerDate();
                    ScheduleGanttChart.InsertTask(selectedMachineIndex + 1, task);                    
                }
            }
            else
            {
                MachineGanttTask machineGanttTask = new MachineGanttTask(_selectedMachine);
                machineGanttTask.Indentation = 0;
                // The tab recorded by ChangeMachine supplies the schedule resource for the new
                // machine row.
                machineGanttTask.Schedule = _selectedMachineTab.Schedule;
                task.Schedule = machineGanttTask.Schedule; 
                ScheduleGanttChart.AddTask(machineGanttTask);
                ScheduleGanttChart.AddTask(task);

                task.Start = Lorrania.Client.Util.Util.GetServerDate();
                
            }

            // The task is also added to the selected tab's own list, so the tab and the chart show
            // the same work.
            MachineScheduleTabItem tabC = (MachineScheduleTabItem)ScheduledTabControl.SelectedItem;
            tabC.ScheduledTasks.Add(task);

            // Removing the assembly takes it out of the available grid.
            _nonscheduledWorkOrderAssembly.Remove(woa);

            //the gantt chart is refreshed by nudging the start of the task
            task.Start = task.Start.AddMilliseconds(1);
            // The two adjustments cancel out, leaving the start time unchanged.
            task.Start = task.Start.AddMilliseconds(-1);
            ChangedStatus(true);

        }

        /// <summary>
        /// Does nothing if the user declines. Otherwise it clears this work center's whiteboard
        /// schedule on the server right away, outside the pending save, then reloads. Any unsaved
        /// edits are discarded.
        /// </summary>
        private void ClearAllScheduled()
        {
            if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("WhiteboardMain", "ConfirmClearAllSchedule")) == false)
                return;

            if (_selectedWorkCenter != null)
            {
                _scheduleDetailManager.ClearWhiteboardWorkCenterSchedule(_schedule.Id, _selectedWorkCenter.WorkCenter.Id);
            }
            RefreshScheduleData();
        }

        /// <summary>
        /// Called before switching work centers. If the user declines, the reload that follows
        /// resets the flag and the edits are dropped.
        /// </summary>
        private void CheckSaveEdit()
        {
            if (ScheduleChanged)
            {
                if (UIManager.UIManager.ShowSaveConfirmationMessage())
                    SaveGanttChart();
            }
        }

        /// <summary>
        /// Only schedule rows are collected; machine rows just group them in the chart. The
        /// deletion list is cleared and the screen reloaded from the server whether or not the save
        /// succeeded.
        /// </summary>
        private void SaveGanttChart()
        {
            List<ScheduleDetail> scheduleDetailList = new List<ScheduleDetail>();

           //set all gathering information fill in the scheduledetail
            foreach (var task in ScheduleGanttChart.Tasks)
            {
                if (task.GetType().Equals(typeof(ScheduleGanttTask)))
                {
                    ScheduleGanttTask schedTask = task as ScheduleGanttTask;
                    scheduleDetailList.Add(schedTask.ScheduleDetail);
                }
            }

            try
            {
                _scheduleDetailManager.SaveScheduleDetailList(scheduleDetailList, _deletedScheduleDetails);
                UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("WhiteboardMain", "SaveSuccessfulMessage"));
            }
            catch
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("WhiteboardMain", "SaveErrorMessage"));
            }

            _deletedScheduleDetails.Clear();
            RefreshScheduleData();
           
        }

        /// <summary>
        /// Only acts when the machine differs. Selecting the matching tab raises
        /// ScheduledTabControl_SelectionChanged, which calls back here but stops at this check. If
        /// no tab matches, _selectedMachineTab keeps its previous value.
        /// </summary>
        private void ChangeMachine(Machine machine)
        {
            if (_selectedMachine == null || !_selectedMachine.Equals(machine))
            {
                _selectedMachine = machine;
                foreach (MachineScheduleTabItem tab in ScheduledTabControl.Items)
                {
                    //Change the Select  tab
                    if (tab.Machine.Equals(machine))
                    {
                        _selectedMachineTab = tab;
                        tab.IsSelected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The one place that sets the changed flag, which also refreshes the button states.
        /// </summary>
        protected void ChangedStatus(bool value)
        {
            ScheduleChanged = value;
            SetMainButtonsStatus();
        }

        /// <summary>
        /// Method to be overridden in inherited classes to handle the status/enabling of
        /// save, Reset, and close buttons.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            ResetGanttButton.IsEnabled = ScheduleChanged;
            SaveGanttButton.IsEnabled = ScheduleChanged;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Clicking the already expanded department does nothing. Any other click collapses the
        /// open department before expanding the new one.
        /// </summary>
        private void DepartmentSelected(DepartmentListViewItem dListViewItem)
        {
            if (_expandedDepartment != dListViewItem)
            {
                CollapseExpandedDepartment(dListViewItem);
                ExpandDepartment(dListViewItem);
            }
        }

        /// <summary>
        /// Clicks on the current work center are ignored, so the save prompt and reload happen only
        /// on a real change.
        /// </summary>
        private void WorkCenterSelected(WorkCenterListViewItem wcListViewItem)
        {
            if (wcListViewItem != _selectedWorkCenter)
            {
                OnWorkCenterItemChanged(wcListViewItem);
            }
        }

        private void MainListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //When the Search selects the First listviewitem on the department View.
            //The butons get the blue border from the style, the next couple lines take it off            
            foreach (ListViewItem tempItem in e.AddedItems)
            {
                tempItem.IsSelected = false;
            }
        }

        /// <summary>
        /// Row 0 holds the available expander and row 2 the scheduled one. When both are open, the
        /// captured pixel heights are restored. When the other is collapsed, this row takes the
        /// remaining space and the other keeps the minimum height.
        /// </summary>
        private void ExpandAvailableExpander()
        {
            if (ScheduledExpander.IsExpanded)
            {
                ExpanderGrid.RowDefinitions[0].Height = new GridLength(_availableGridHeight);
                ExpanderGrid.RowDefinitions[2].Height = new GridLength(_clockedInToGridHeight);

            }
            else
            {
                ExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                ExpanderGrid.RowDefinitions[2].Height = new GridLength(_expanderMinHeight);
            }
        }

        /// <summary>
        /// The collapsed row shrinks to the minimum height. If the other expander is open, it takes
        /// the freed space.
        /// </summary>
        private void CollapseAvailableExpander()
        {
            ExpanderGrid.RowDefinitions[0].Height = new GridLength(_expanderMinHeight);
            if (ScheduledExpander.IsExpanded)
            {
                ExpanderGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Mirror of ExpandAvailableExpander, with the star sizing moved to row 2.
        /// </summary>
        private void ExpandScheduledExpander()
        {
            if (AvailableExpander.IsExpanded)
            {
                ExpanderGrid.RowDefinitions[0].Height = new GridLength(_availableGridHeight);
                ExpanderGrid.RowDefinitions[2].Height = new GridLength(_clockedInToGridHeight);
            }
            else
            {
                ExpanderGrid.RowDefinitions[0].Height = new GridLength(_expanderMinHeight);
                ExpanderGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Mirror of CollapseAvailableExpander, for row 2.
        /// </summary>
        private void CollapseScheduledExpander()
        {
            ExpanderGrid.RowDefinitions[2].Height = new GridLength(_expanderMinHeight);

            if (AvailableExpander.IsExpanded)
            {
                ExpanderGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Captures the current pixel heights so they can be restored later when both expanders are
        /// open again.
        /// </summary>
        private void SetExpanderSize()
        {
            _availableGridHeight = AvailableExpander.ActualHeight;
            _clockedInToGridHeight = ScheduledExpander.ActualHeight;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Events raised before initialization completes are ignored. The handler branches on
        /// IsExpanded, so the same code covers both expanding and collapsing.
        /// </summary>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            if (!IsInitialized)
                return;

            Expander expander = sender as Expander;
            if (expander.Equals(AvailableExpander))
            {
                if (expander.IsExpanded)
                {
                    ExpandAvailableExpander();
                }
                else
                {
                    CollapseAvailableExpander();
                }
            }

            else if (expander.Equals(ScheduledExpander))
            {
                if (expander.IsExpanded)
                {
                    ExpandScheduledExpander();
                }
                else
                {
                    CollapseScheduledExpander();
                }
            }

        }

        private void WhiteBoardMain_Loaded(object sender, RoutedEventArgs e)
        {
            //Set the default Grid Size
            SetExpanderSize();
        }

        private void GridSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            SetExpanderSize();
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            PerformSearch();
        }

        /// <summary>
        /// Any key other than Return invalidates the match cursor, so the next search uses the
        /// edited text.
        /// </summary>
        private void SearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                PerformSearch();
            }
            else
            {
                _matchingListViewItem = null;
            }
        }

		/// <summary>
		/// Rebuilds only the department and work-center list. FilterButton_Click is the one that
		/// reloads the schedule data.
		/// </summary>
		private void Filter_Click(object sender, RoutedEventArgs e) 
		{
            FillMainListView();
		}

        /// <summary>
        /// The clicked grid button carries its row's assembly in ObjectData.
        /// </summary>
        private void AddAvailableButton_Click(Object sender, RoutedEventArgs e)
        {
            LorraniaDataGridButton item = sender as LorraniaDataGridButton;
            WorkOrderAssemblyData woAssembly = item.ObjectData as WorkOrderAssemblyData;
            ScheduleToCurrentMachine(woAssembly);
        }

        /// <summary>
        /// Reloads the grid and the chart with the current filters, discarding unsaved edits.
        /// </summary>
        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            RefreshScheduleData();
        }

        private void ClearAllScheduledButton_Click(Object sender, RoutedEventArgs e)
        {
            ClearAllScheduled();
        }

        private void ShowBarGraphsCheckBox_Click(object sender, RoutedEventArgs e)
        {
            SetGraphDisplay();
        }
        

        #endregion
        

        #region Gantt Chart

        private void ResetGanttButton_Click(object sender, RoutedEventArgs e)
        {
            RefreshScheduleData();
        }


        private void SaveGanttButton_Click(object sender, RoutedEventArgs e)
        {
            SaveGanttChart();
        }

        /// <summary>
        /// Switching tabs makes that tab's machine the target for new tasks.
        /// </summary>
        private void ScheduledTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MachineScheduleTabItem tabItem =
                (MachineScheduleTabItem) ScheduledTabControl.SelectedItem;
            if (tabItem != null)
            {
                ChangeMachine(tabItem.Machine);
            }
        }

        /// <summary>
        /// Clicking a machine row in the chart selects the same machine and its tab. Schedule rows
        /// are ignored here.
        /// </summary>
        private void ScheduleGanttChart_SelectionChangedEvent(GanttTask ganttTask)
        {
            if (ganttTask != null)
            {
                if (ganttTask.GetType().Equals(typeof (MachineGanttTask)))
                {
                    MachineGanttTask machineGanttTask = ganttTask as MachineGanttTask;
                    ChangeMachine(machineGanttTask.Machine);
                }
            }
        }



        void Task_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ChangedStatus(true);
        }


        #endregion

    }
}
