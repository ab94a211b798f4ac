/*
 * Defines Gantt chart task items built on the DlhSoft SimpleTaskItem; a machine item takes its
 * Machine at construction and shows that machine's description as the task content.
 */
using DlhSoft.Windows.Data;
using Lorrania.BusinessObjects;

namespace Lorrania.Client.GanttChart
{
    public class LorraniaSimpleTaskItem : SimpleTaskItem
    {
        public LorraniaSimpleTaskItem()
        { }
    }
    public class MachineTaskItem : LorraniaSimpleTaskItem
    {
        public Machine Machine { get; set; }

        public MachineTaskItem(Machine machine)
        {
            Machine = machine;
            SetValues();
        }

        private void SetValues()
        {
            Content = Machine.MachineDescription ;
        }
    }
}
