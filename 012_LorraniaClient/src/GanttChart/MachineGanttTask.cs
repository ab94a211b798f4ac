/*
 * Represents a machine as a top-level row in a Gantt chart, showing the machine's description as
 * its content. Two such tasks are equal only when both are exactly this type and their machines
 * compare equal, so subclasses never match.
 */
using DlhSoft.ProjectData.GanttChart.Controls;
using Lorrania.BusinessObjects;
using System;

namespace Lorrania.Client.GanttChart
{
    public class MachineGanttTask : GanttTask
    {
        public Machine Machine { get; set; }
        public MachineGanttTask(Machine machine) : base()
        {
            this.Machine = machine;
            this.Indentation = 0;
            this.Content = this.Machine.MachineDescription;
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj.GetType().Equals(typeof(MachineGanttTask)))
            {
                MachineGanttTask machineTask = obj as MachineGanttTask;
                return machineTask.Machine.Equals(this.Machine);
            }
            else
            {
                return false;
            }
        }


    }


}
