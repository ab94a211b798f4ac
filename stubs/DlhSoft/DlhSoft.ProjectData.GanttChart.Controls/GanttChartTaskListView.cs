/*
 * Stand-in for GanttChartTaskListView of the DlhSoft Gantt chart library (not served by any
 * registry): the task list of the chart as a plain ListView. The vendor control draws each task as
 * a bar on a timeline; this stand-in keeps the timeline page the code sets and reads but draws no
 * bars, and its users create no tasks or dependencies through it.
 */
using System;
using System.Windows.Controls;
using DlhSoft.ProjectData.Controls;

namespace DlhSoft.ProjectData.GanttChart.Controls
{
    public class GanttChartTaskListView : ListView
    {
        private readonly TaskManager _taskManager = new TaskManager();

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
    }
}
