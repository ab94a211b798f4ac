/*
 * Stand-in for SchedulerControl of the DevExpress WPF scheduler (not served by any registry):
 * lists the appointments of its Storage by subject in the ActiveViewType the code picks. A
 * double-click on an appointment raises EditAppointmentFormShowing (the stand-in has no edit form
 * of its own); a right-click raises PopupMenuShowing (it has no menu of its own either).
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.XtraScheduler;

namespace DevExpress.Xpf.Scheduler
{
    public class EditAppointmentFormEventArgs : CancelEventArgs
    {
        public EditAppointmentFormEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; private set; }
    }

    public class SchedulerMenuEventArgs : HandledEventArgs
    {
    }

    public class AppointmentStorage : ObservableCollection<Appointment>
    {
    }

    public class SchedulerStorage
    {
        private readonly AppointmentStorage _appointmentStorage = new AppointmentStorage();

        public AppointmentStorage AppointmentStorage
        {
            get { return _appointmentStorage; }
        }
    }

    public class SchedulerControl : ListBox
    {
        private readonly SchedulerStorage _storage = new SchedulerStorage();

        public event EventHandler<EditAppointmentFormEventArgs> EditAppointmentFormShowing;
        public event EventHandler<SchedulerMenuEventArgs> PopupMenuShowing;
        public event EventHandler<AppointmentDragEventArgs> AppointmentDrag;
        public event EventHandler<AppointmentDragEventArgs> AppointmentDrop;

        public SchedulerControl()
        {
            DisplayMemberPath = "Subject";
            ItemsSource = _storage.AppointmentStorage;
        }

        public SchedulerStorage Storage
        {
            get { return _storage; }
        }

        public SchedulerViewType ActiveViewType { get; set; }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Appointment selected = SelectedItem as Appointment;
            if (selected != null && EditAppointmentFormShowing != null)
                EditAppointmentFormShowing(this, new EditAppointmentFormEventArgs(selected));
        }

        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            if (PopupMenuShowing != null)
                PopupMenuShowing(this, new SchedulerMenuEventArgs());
        }
    }
}
