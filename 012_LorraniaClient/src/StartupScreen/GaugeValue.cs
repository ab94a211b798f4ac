using System.ComponentModel;

namespace Lorrania.Client.StartupScreen
{
    /// <summary>
    /// The value a startup widget's gauge shows (its DataContext; the gauge binds CurrentValue to
    /// Value), set once the widget's query has run.
    /// </summary>
    public class GaugeValue : INotifyPropertyChanged
    {
        private double _value;

        public GaugeValue(double value)
        {
            _value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }
}
