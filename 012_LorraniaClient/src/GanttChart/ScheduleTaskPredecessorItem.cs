/*
 * Gantt chart predecessor item that extends LorraniaSimplePredecessorItem and carries the
 * ScheduleDetailPredecessor it was built from; the constructor sets it, and the public setter can
 * replace it.
 */
using DlhSoft.ProjectData.GanttChart.Controls;

using Lorrania.BusinessObjects;

namespace Lorrania.Client.GanttChart
{
    public class ScheduleTaskPredecessorItem : LorraniaSimplePredecessorItem
    {
        public ScheduleDetailPredecessor ScheduleDetailPredecessor { get; set; }

        public ScheduleTaskPredecessorItem(ScheduleDetailPredecessor sdPredecessor)
        {
            this.ScheduleDetailPredecessor = sdPredecessor;
        }
    }
}
