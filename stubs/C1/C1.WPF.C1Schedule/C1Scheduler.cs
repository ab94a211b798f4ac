/*
 * Stand-in for C1Scheduler of the C1 WPF scheduler (not served by any registry): lists the
 * appointments of its DataStorage by subject. A double-click edits the selected appointment or
 * adds one at SelectedDateTime, the Delete key deletes the selected one; each asks its User*
 * event first, and a handler that sets Handled keeps the scheduler from doing it. AppointmentChanged
 * is raised when a stored appointment changes. ChangeStyle switches between the day, week and
 * month styles.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.C1Schedule;

namespace C1.WPF.C1Schedule
{
    public class AppointmentActionEventArgs : HandledEventArgs
    {
        public AppointmentActionEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; private set; }
    }

    public class C1Scheduler : ListBox
    {
        public static readonly DependencyProperty SelectedDateTimeProperty = DependencyProperty.Register(
            "SelectedDateTime", typeof(DateTime), typeof(C1Scheduler), new PropertyMetadata(DateTime.Today));

        private readonly C1ScheduleStorage _dataStorage = new C1ScheduleStorage();
        private readonly Style _oneDayStyle = new Style(typeof(C1Scheduler));
        private readonly Style _weekStyle = new Style(typeof(C1Scheduler));
        private readonly Style _monthStyle = new Style(typeof(C1Scheduler));

        public event EventHandler<AppointmentActionEventArgs> UserAddingAppointment;
        public event EventHandler<AppointmentActionEventArgs> UserEditingAppointment;
        public event EventHandler<AppointmentActionEventArgs> UserDeletingAppointment;
        public event EventHandler<AppointmentActionEventArgs> AppointmentChanged;

        public C1Scheduler()
        {
            DisplayMemberPath = "Subject";
            ItemsSource = _dataStorage.AppointmentStorage.Appointments;
            _dataStorage.AppointmentStorage.Appointments.CollectionChanged += Appointments_CollectionChanged;
        }

        public C1ScheduleStorage DataStorage
        {
            get { return _dataStorage; }
        }

        public Style OneDayStyle
        {
            get { return _oneDayStyle; }
        }

        public Style WeekStyle
        {
            get { return _weekStyle; }
        }

        public Style MonthStyle
        {
            get { return _monthStyle; }
        }

        public DateTime SelectedDateTime
        {
            get { return (DateTime)GetValue(SelectedDateTimeProperty); }
            set { SetValue(SelectedDateTimeProperty, value); }
        }

        public void ChangeStyle(Style style)
        {
            Style = style;
        }

        private void Appointments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Clear() reports a reset without the old items, so their handlers stay; they only
            // ever call back into this scheduler.
            if (e.OldItems != null)
                foreach (Appointment appointment in e.OldItems)
                    appointment.PropertyChanged -= Appointment_PropertyChanged;
            if (e.NewItems != null)
                foreach (Appointment appointment in e.NewItems)
                    appointment.PropertyChanged += Appointment_PropertyChanged;
        }

        private void Appointment_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Appointment appointment = (Appointment)sender;
            if (AppointmentChanged != null && _dataStorage.AppointmentStorage.Appointments.Contains(appointment))
                AppointmentChanged(this, new AppointmentActionEventArgs(appointment));
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Appointment selected = SelectedItem as Appointment;
            if (selected != null)
            {
                Ask(UserEditingAppointment, selected);
                return;
            }
            Appointment added = new Appointment { Start = SelectedDateTime, End = SelectedDateTime.AddHours(1) };
            if (!Ask(UserAddingAppointment, added))
                _dataStorage.AppointmentStorage.Appointments.Add(added);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Appointment selected = SelectedItem as Appointment;
            if (e.Key == Key.Delete && selected != null && !Ask(UserDeletingAppointment, selected))
                _dataStorage.AppointmentStorage.Appointments.Remove(selected);
        }

        /// <summary>Raises a User* event and tells whether a handler took the action over.</summary>
        private bool Ask(EventHandler<AppointmentActionEventArgs> handler, Appointment appointment)
        {
            AppointmentActionEventArgs args = new AppointmentActionEventArgs(appointment);
            if (handler != null)
                handler(this, args);
            return args.Handled;
        }
    }
}
