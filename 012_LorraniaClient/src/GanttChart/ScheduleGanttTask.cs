/*
 * Adapts a ScheduleDetail to a Gantt chart task: the constructor copies its description, start
 * time and effort minutes into the task and wraps each of its predecessors. The change hooks write
 * edits made on the task straight back into the same ScheduleDetail, so both stay in step. Two
 * tasks are equal when their wrapped details are equal.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services;
using System;

namespace Lorrania.Client.GanttChart
{
    public class ScheduleGanttTask : GanttTask
    {
        public ScheduleDetail ScheduleDetail { get; set; }

        public ScheduleGanttTask(ScheduleDetail scheduleDetail)
        {
            ScheduleDetail = scheduleDetail;
            InitializeValues();
        }

        private void InitializeValues()
        {
            Content = ScheduleDetail.Description;
            Start = ScheduleDetail.StartTime;
            EffortMintues = ScheduleDetail.EffortMinutes;
            CompletedEffortMintues = ScheduleDetail.CompletedEffortMinutes;
            SetPredecessors();
        }

        /// <summary>
        /// Adds one wrapper per ScheduleDetailPredecessor to whatever Predecessors already holds.
        /// </summary>
        public void SetPredecessors()
        {
            foreach (ScheduleDetailPredecessor sdp in ScheduleDetail.PredecessorList)
            {
                ScheduleGanttTaskPredecessor sgtp = new ScheduleGanttTaskPredecessor(sdp);
                this.Predecessors.Add(sgtp);
            }
        }

        public override bool Equals(object obj)
        {
            // The exact type check means an instance of a subclass never compares equal to a
            // ScheduleGanttTask.
            if (obj != null && obj.GetType().Equals(typeof(ScheduleGanttTask)))
            {
                ScheduleGanttTask sgt = obj as ScheduleGanttTask;

                return sgt.ScheduleDetail.Equals(this.ScheduleDetail);
            }
            return false;
        }
       
        /// <summary>
        /// Each hook receives the incoming value of the matching task property and stores it in
        /// ScheduleDetail.
        /// </summary>
        protected override void OnContentChanging(string value)
        {
            ScheduleDetail.Description = value;
        }

        protected override void OnStartChanging(DateTime value)
        {
            ScheduleDetail.StartTime = value;
        }

        protected override void OnEffortMintuesChanging(int value)
        {
            ScheduleDetail.EffortMinutes = value;
        }

        protected override void OnCompletedEffortMintuesChanging(int value)
        {
            ScheduleDetail.CompletedEffortMinutes = value;
        }
    }
}
