/*
 * Hosts a Gantt chart task list view for schedule tasks and keeps dependency edits made in the
 * chart in step with the schedule data. SetItemsSource first detaches this control's handlers from
 * the previous collection and task manager, then binds the new tasks and subscribes to each task's
 * predecessor list and to new-item events. A dependency drawn in the chart becomes a
 * finish-to-start predecessor on the successor's schedule detail. A predecessor whose successor
 * relation becomes null is removed from the matching detail. Selecting a task raises
 * SelectionChangedEvent and moves the timeline so the task's start is visible.
 */
using DlhSoft.ProjectData.GanttChart.Controls;
using DlhSoft.ProjectData.Controls;
using DlhSoft.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.WorkOrders.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace Lorrania.Client.GanttChart
{
    /// <summary>
    /// Interaction logic for ScheduleGanttChart.xaml
    /// </summary>
    public partial class ScheduleGanttChart : Lorrania.Controls.LorraniaUserControl
    {
        /// <summary>
        /// LoadData sets this collection, and AddTask, InsertTask and RemoveTask work on it, so it
        /// must be assigned before any of them is called.
        /// </summary>
        public ObservableCollection<GanttTask> Tasks
        {
            get;
            set; 
        }

        private IScheduleDetailManager _scheduleDetailManager = ManagerFactory.GetInstance().GetManager<IScheduleDetailManager>();

        /// <summary>
        /// Changes flow through ViewChanged to the inner task list view, so setting View here
        /// replaces that view's View.
        /// </summary>
        public static readonly DependencyProperty ViewProperty
            = DependencyProperty.Register("View", typeof(ViewBase), typeof(ScheduleGanttChart), new FrameworkPropertyMetadata(ViewChanged));
        //
        // Summary:
        //     Gets or sets a view to visualize data.
        //
        // Returns:
        //     The view to visualize data.
        public ViewBase View
        {
            get
            {
                return (ViewBase)GetValue(ViewProperty);
            }
            set
            {
                SetValue(ViewProperty, value);
            }
        }
        private static void ViewChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            (source as ScheduleGanttChart).UpdateView((ViewBase)e.NewValue);
        }
        private void UpdateView(ViewBase view)
        {
            GanttChartTaskListView.View = view;
        }
        public ScheduleGanttChart()
        {
            InitializeComponent();

            // The date range picker takes the timeline's initial page bounds once, in the
            // constructor.
            this.DateRangePicker.StartDate = this.GanttChartTaskListView.TimelinePageStart;
            this.DateRangePicker.EndDate = this.GanttChartTaskListView.TimelinePageFinish;
        }

        public delegate void SelectionChangedDelegate(GanttTask ganttTask);
        public event SelectionChangedDelegate SelectionChangedEvent;

        public void AddTask(GanttTask task)
        {
            this.Tasks.Add(task);
            // Subscribing lets Predecessors_ListChanged see dependency deletions on tasks added
            // after the initial load.
            task.Predecessors.ListChanged += new ListChangedEventHandler(this.Predecessors_ListChanged);
        }

        public void InsertTask(int index,GanttTask task)
        {
            this.Tasks.Insert(index,task);
            task.Predecessors.ListChanged += new ListChangedEventHandler(this.Predecessors_ListChanged);
        }

        public void RemoveTask(GanttTask task)
        {
            this.Tasks.Remove(task);
        }

        //clear old data, and load new data
        public void SetItemsSource(ObservableCollection<GanttTask> tasks)
        {
            // Clearing first removes this control's handlers from the old collection and task
            // manager, so the old tasks stop updating schedule details and the handlers are not
            // registered twice.
            this.ClearData();
            this.LoadData(tasks);
        }

        //cleanup
        private void ClearData()
        {
            //unregister event handlers
            this.GanttChartTaskListView.TaskManager.NewPredecessorItem -= new NewItemEventHandler
                (this.TaskManager_NewPredecessorItem);
            this.GanttChartTaskListView.TaskManager.NewItem -= new NewItemEventHandler
                (this.TaskManager_NewItem);
            // Handlers are unhooked only when the source is an ObservableCollection. Removing a
            // handler through a new delegate works because delegates compare by target and method.
            ObservableCollection<GanttTask> tasks = this.GanttChartTaskListView.ItemsSource as ObservableCollection<GanttTask>;
            if (tasks != null)
            {
                foreach (GanttTask task in tasks)
                    task.Predecessors.ListChanged -= new ListChangedEventHandler(Predecessors_ListChanged);
            }
            this.GanttChartTaskListView.ItemsSource = null;
        }


        //initialization
        private void LoadData(ObservableCollection<GanttTask> tasks)
        {
            this.Tasks = tasks;
            this.GanttChartTaskListView.ItemsSource = this.Tasks;
            foreach (GanttTask task in this.Tasks)
                task.Predecessors.ListChanged += new ListChangedEventHandler(this.Predecessors_ListChanged);

            //register new item event registration
            this.GanttChartTaskListView.TaskManager.NewItem += new NewItemEventHandler(this.TaskManager_NewItem);
            this.GanttChartTaskListView.TaskManager.NewPredecessorItem += new NewItemEventHandler(this.TaskManager_NewPredecessorItem);
        }

        //new dependency created
        private void TaskManager_NewPredecessorItem(object sender, NewItemEventArgs e)
        {

            // Both the linked item and the parent must be exactly ScheduleGanttTask, so machine
            // rows and other task types get no schedule predecessor.
            if (((Object[])e.Parameters)[0].GetType().Equals(typeof(ScheduleGanttTask))
                && e.ParentItem.GetType().Equals(typeof(ScheduleGanttTask)))
            {
                ScheduleGanttTask predecessorTask = (ScheduleGanttTask)((Object[])e.Parameters)[0];
                ScheduleGanttTask sucessorTask = (ScheduleGanttTask)e.ParentItem;
                if (predecessorTask != null)
                {
                    ScheduleDetailPredecessor scheduleDetailPredecessor = new ScheduleDetailPredecessor();
                    // Each new link starts as finish-to-start with zero lag, taking the first
                    // parameter as predecessor and the parent item as successor.
                    scheduleDetailPredecessor.LagMintues = 0;
                    scheduleDetailPredecessor.DependencyType = (int)ScheduleDetailPredecessor.Dependency.FinishStart;
                    scheduleDetailPredecessor.Predecessor = predecessorTask.ScheduleDetail;
                    scheduleDetailPredecessor.Successor = sucessorTask.ScheduleDetail;

                    ScheduleGanttTaskPredecessor ganttTaskPredecessor = new ScheduleGanttTaskPredecessor(scheduleDetailPredecessor);

                    // Setting Item hands the chart the wrapper to display, and adding the link to
                    // the successor's PredecessorList records it in the schedule data.
                    e.Item = ganttTaskPredecessor;
                    sucessorTask.ScheduleDetail.PredecessorList.Add(scheduleDetailPredecessor);
                }
            }

        }
        //new task created
        private void TaskManager_NewItem(object sender, NewItemEventArgs e)
        {
        }

        //dependency updated, to detect deletion
        private void Predecessors_ListChanged(object sender, ListChangedEventArgs e)
        {
            var predecessors = sender as Collection<GanttTaskPredecessor>;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    // Only ItemChanged is handled. A predecessor whose successor relation is now
                    // null is treated as deleted, and non-schedule predecessors are ignored.
                    if (predecessors[e.NewIndex].SuccessorTaskRelation == null)
                    {
                        //deleted
                        ScheduleGanttTaskPredecessor scheduleGanttTaskPredecessor = predecessors[e.NewIndex] as ScheduleGanttTaskPredecessor;
                        if (scheduleGanttTaskPredecessor == null)
                            break;

                        // The search key is the successor's foreign key, so the loop finds the
                        // successor task's detail, removes the predecessor from it and stops at
                        // the first match.
                        int deletedPredecessorFK = scheduleGanttTaskPredecessor.ScheduleDetailPredecessor.SucessorFK;
                        foreach (GanttTask task in this.GanttChartTaskListView.ItemsSource)
                        {
                            if (task.GetType().Equals(typeof(ScheduleGanttTask)))
                            {
                                ScheduleGanttTask scheduleGanttTask = (ScheduleGanttTask)task;
                                if (scheduleGanttTask.ScheduleDetail.ScheduleDetailPK == deletedPredecessorFK)
                                {
                                    scheduleGanttTask.ScheduleDetail.DeletePredecessor(scheduleGanttTaskPredecessor.ScheduleDetailPredecessor);
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        private void GanttChartTaskListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

            var ganttTask = (GanttTask)this.GanttChartTaskListView.SelectedItem;

            if (ganttTask == null)
                return;

            if (SelectionChangedEvent != null)
            {
                SelectionChangedEvent(ganttTask);
            }

            // Tasks with an unset start date (the minimum date) still raise the event but do not
            // move the timeline.
            if (!(ganttTask.Start.Date.Equals(DateTime.MinValue.Date)))
            {
                // For example, if a task starts on day 20 and that falls outside the page, the
                // page moves to start on day 6 (14 days earlier) and the view then scrolls to day
                // 18 (2 days earlier). A start already on the page only scrolls.
                if (this.GanttChartTaskListView.TimelinePageStart > ganttTask.Start
                    || this.GanttChartTaskListView.TimelinePageFinish < ganttTask.Start)
                {
                    TimeSpan span = this.GanttChartTaskListView.TimelinePageDuration;
                    this.GanttChartTaskListView.TimelinePageStart = ganttTask.Start.Subtract(new TimeSpan(14, 0, 0, 0, 0));
                }
                this.GanttChartTaskListView.ScrollTo(ganttTask.Start.Subtract(new TimeSpan(2, 0, 0, 0, 0)));
            }
        }
    }
}
