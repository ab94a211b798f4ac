/*
 * Stand-in for the appointment data classes (namespace C1.C1Schedule) of the C1 WPF scheduler
 * (not served by any registry): an appointment, the collection that holds them and the storage
 * that the scheduler's DataStorage exposes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace C1.C1Schedule
{
    public class Appointment : INotifyPropertyChanged
    {
        private string _subject;
        private DateTime _start;
        private DateTime _end;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Subject
        {
            get { return _subject; }
            set { if (_subject != value) { _subject = value; OnPropertyChanged("Subject"); } }
        }

        public DateTime Start
        {
            get { return _start; }
            set { if (_start != value) { _start = value; OnPropertyChanged("Start"); } }
        }

        public DateTime End
        {
            get { return _end; }
            set { if (_end != value) { _end = value; OnPropertyChanged("End"); } }
        }

        public object Tag { get; set; }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    public class AppointmentCollection : ObservableCollection<Appointment>
    {
    }

    public class AppointmentStorage
    {
        private readonly AppointmentCollection _appointments = new AppointmentCollection();

        public AppointmentCollection Appointments
        {
            get { return _appointments; }
        }

        public void Clear()
        {
            _appointments.Clear();
        }
    }

    public class C1ScheduleStorage
    {
        private readonly AppointmentStorage _appointmentStorage = new AppointmentStorage();

        public AppointmentStorage AppointmentStorage
        {
            get { return _appointmentStorage; }
        }
    }
}
