/*
 * Adapts a ScheduleDetailPredecessor for the Gantt chart. The constructor copies its dependency
 * type and lag into the base properties and wraps its predecessor as a ScheduleGanttTask. Later
 * edits to those base properties are written back to the wrapped object through the changing
 * hooks, so it stays the real store. Equality is decided by the wrapped object.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Client.GanttChart
{
    public class ScheduleGanttTaskPredecessor : GanttTaskPredecessor
    {
        public ScheduleDetailPredecessor ScheduleDetailPredecessor { get; set; }

        /// <summary>
        /// The argument must be non-null, because its properties are read straight away through
        /// ScheduleDetailPredecessor.
        /// </summary>
        public ScheduleGanttTaskPredecessor(ScheduleDetailPredecessor scheduleDetailPredecessor)
        {
            ScheduleDetailPredecessor = scheduleDetailPredecessor;

            this.DependencyTypeInt = ScheduleDetailPredecessor.DependencyType;
            this.LagMinutes = ScheduleDetailPredecessor.LagMintues;

            this.PredecessorTaskRelation = new ScheduleGanttTask(scheduleDetailPredecessor.Predecessor);
        }

        /// <summary>
        /// Pushes a new dependency type into the wrapped record.
        /// </summary>
        protected override void OnDependencyTypeIntChanging(int value)
        {
            ScheduleDetailPredecessor.DependencyType = value;
        }

        /// <summary>
        /// Pushes the new lag minutes into the wrapped record's LagMintues.
        /// </summary>
        protected override void OnLagMinutesChanging(int value)
        {
            ScheduleDetailPredecessor.LagMintues = value;
        }

        protected override void OnPredecessorIDChanging(int value)
        {
            base.OnPredecessorIDChanging(value);
        }

        public override bool Equals(object obj)
        {
            // The exact type must match, so subclasses never compare equal. That also makes the
            // cast below always succeed.
            if (obj != null && obj.GetType().Equals(typeof(ScheduleGanttTaskPredecessor)))
            {
                ScheduleGanttTaskPredecessor tempScheduleGanttTaskPredecessor = obj as ScheduleGanttTaskPredecessor;

                // Two wrappers are equal when their wrapped predecessors are equal, whichever
                // wrapper instances hold them.
                return tempScheduleGanttTaskPredecessor.ScheduleDetailPredecessor.Equals(this.ScheduleDetailPredecessor);
            }

            return false;
        }
    }//ScheduleGanttTaskPredecessor

}//Lorrania.Client.GanttChart
