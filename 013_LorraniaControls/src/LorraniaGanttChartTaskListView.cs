/*
 * The Gantt chart task list of the schedule screen under a Lorrania type name.
 */
using DlhSoft.ProjectData.GanttChart.Controls;

namespace Lorrania.Controls
{
    public class LorraniaGanttChartTaskListView : GanttChartTaskListView
    {
    }
}
