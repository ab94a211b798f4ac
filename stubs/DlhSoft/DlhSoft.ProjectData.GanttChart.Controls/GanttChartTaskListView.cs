/*
 * Stand-in for GanttChartTaskListView of the DlhSoft Gantt chart library (not served by any
 * registry): the task list of the chart as a plain ListView. The vendor control draws each task as
 * a bar on a timeline; this stand-in keeps the timeline page the code sets and reads but draws no
 * bars, and its users create no tasks or dependencies through it. A task that has predecessors
 * (items' Predecessors, each with TaskItem and Lag) starts as soon as they allow: its Start is set
 * to the latest predecessor finish (Start + Effort) plus lag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Controls;
using DlhSoft.ProjectData.Controls;

namespace DlhSoft.ProjectData.GanttChart.Controls
{
    public class GanttChartTaskListView : ListView
    {
        private readonly TaskManager _taskManager = new TaskManager();
        private readonly HashSet<INotifyPropertyChanged> _watched = new HashSet<INotifyPropertyChanged>();
        private bool _placing;

        public GanttChartTaskListView()
        {
            TimelinePageStart = DateTime.Today;
            TimelinePageDuration = TimeSpan.FromDays(28);
        }

        public TaskManager TaskManager
        {
            get { return _taskManager; }
        }

        public DateTime TimelinePageStart { get; set; }

        public TimeSpan TimelinePageDuration { get; private set; }

        public DateTime TimelinePageFinish
        {
            get { return TimelinePageStart + TimelinePageDuration; }
        }

        public void ScrollTo(DateTime dateTime)
        {
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            foreach (INotifyPropertyChanged task in _watched)
                task.PropertyChanged -= Task_PropertyChanged;
            _watched.Clear();
            foreach (object item in Items)
            {
                INotifyPropertyChanged task = item as INotifyPropertyChanged;
                if (task != null && _watched.Add(task))
                    task.PropertyChanged += Task_PropertyChanged;
            }
            PlaceDependentTasks();
        }

        private void Task_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Start" || e.PropertyName.StartsWith("Effort"))
                PlaceDependentTasks();
        }

        /// <summary>Moves each task with predecessors to start when its last predecessor ends.</summary>
        private void PlaceDependentTasks()
        {
            if (_placing)
                return;
            _placing = true;
            try
            {
                bool moved = true;
                for (int pass = 0; moved && pass <= Items.Count; pass++)
                {
                    moved = false;
                    foreach (object task in Items)
                    {
                        IEnumerable predecessors = Read(task, "Predecessors") as IEnumerable;
                        if (predecessors == null)
                            continue;
                        DateTime? start = null;
                        foreach (object predecessor in predecessors)
                        {
                            object before = Read(predecessor, "TaskItem");
                            if (before == null)
                                continue;
                            int index = Items.IndexOf(before);
                            if (index >= 0)
                                before = Items[index];
                            object effort = Read(before, "Effort");
                            object lag = Read(predecessor, "Lag");
                            DateTime finish = (DateTime)Read(before, "Start") + (effort is TimeSpan ? (TimeSpan)effort : TimeSpan.Zero)
                                + (lag is TimeSpan ? (TimeSpan)lag : TimeSpan.Zero);
                            if (start == null || finish > start)
                                start = finish;
                        }
                        object old = Read(task, "Start");
                        if (start != null && !start.Equals(old))
                        {
                            task.GetType().GetProperty("Start").SetValue(task, start.Value, null);
                            moved |= !old.Equals(Read(task, "Start"));
                        }
                    }
                }
            }
            finally
            {
                _placing = false;
            }
        }

        private static object Read(object item, string name)
        {
            System.Reflection.PropertyInfo property = item.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(item, null);
        }
    }
}
