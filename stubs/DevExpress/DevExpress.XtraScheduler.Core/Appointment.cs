/*
 * Stand-in for the scheduler data classes (namespace DevExpress.XtraScheduler) of the DevExpress
 * scheduler (not served by any registry): an appointment, the kinds of calendar view and the
 * arguments of an appointment drag.
 */
using System;

namespace DevExpress.XtraScheduler
{
    public class Appointment
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
    }

    public enum SchedulerViewType
    {
        Day,
        WorkWeek,
        Week,
        Month,
        Timeline
    }

    public class AppointmentDragEventArgs : EventArgs
    {
        public AppointmentDragEventArgs(Appointment editedAppointment)
        {
            EditedAppointment = editedAppointment;
            Allow = true;
        }

        public Appointment EditedAppointment { get; private set; }
        public bool Allow { get; set; }
        public bool Handled { get; set; }
    }
}
