/*
 * Shows a running time of day on six digit controls and two separators, with a long-form date line
 * below. StartTimer records a base time together with the machine clock reading at that moment. It
 * then starts a background thread that, each second, adds the elapsed machine time to the base and
 * hands the result to the UI thread through the CurrentTime setter. That setter splits hours,
 * minutes and seconds into single digits. The loop ends when stopTimer is set, and every
 * assignment to AutoUpdate, including the one on Unloaded, aborts any running thread first.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;


namespace Lorrania.Controls
{
    public partial class LorraniaDigitalClock : UserControl
    {
        #region Timer
        private Thread updateThread;
        private DateTime _currentTime;
        /// <summary>
        /// Machine clock reading taken in StartTimer; the time elapsed since then is added to
        /// _currentTime, so the display follows the supplied base time rather than the local clock.
        /// </summary>
        private DateTime StartComputerTime;

        /// <summary>
        /// Checked by the update loop after each sleep; once true the loop breaks and the thread
        /// ends.
        /// </summary>
        public bool stopTimer = false;

        protected delegate void RefreshDelegate();

        public LorraniaDigitalClock()
        {
            this.InitializeComponent();
            this.Unloaded += new System.Windows.RoutedEventHandler(LorraniaDigitalClock_Unloaded);
        }

        void LorraniaDigitalClock_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.AutoUpdate = false;
        }

        public void Stop()
        {
            this.stopTimer = true;
        }

        public System.Windows.Media.FontFamily DateFontFamily
        {
            get
            {
                return (System.Windows.Media.FontFamily)GetValue(Control.FontFamilyProperty);
            }
            set
            {
                SetValue(Control.FontFamilyProperty, value);
                // The value is stored on the control itself as well as applied to the date text.
                this.txtDate.FontFamily = value;
            }
        }
        public System.Windows.Media.Brush DotBrush
        {
            set
            {
                this.separator0.Brush = value;
                this.separator1.Brush = value;
            }
        }
        public System.Windows.Media.Brush DigitBrush
        {
            set
            {
                this.hour0.Brush = value;
                this.hour1.Brush = value;
                this.min0.Brush = value;
                this.min1.Brush = value;
                this.sec0.Brush = value;
                this.sec1.Brush = value;
            }
        }
        public Brush Brush
        {
            set
            {
                this.DotBrush = value;
                this.DigitBrush = value;
            }
        }

        public DateTime StartTimer
        {
            set
            {
                // The base time and the machine reading are captured together, so the first
                // computed time equals value.
                _currentTime = value;
                StartComputerTime = DateTime.Now;

                // Setting AutoUpdate aborts any existing thread and starts a new one; stopTimer is
                // cleared afterwards so the new loop keeps running.
                AutoUpdate = true;
                stopTimer = false;
            }
        }

        public DateTime CurrentTime
        {
            // Returns the base passed to StartTimer; the setter only updates the display and does
            // not store value.
            get { return _currentTime; }
            set
            {
                this.txtDate.Text = value.ToLongDateString();

                // Two-digit values are split through their text form, and single digits get a
                // leading zero. Example: 14:05:09 sets hour digits 1 and 4, minute digits 0 and 5,
                // second digits 0 and 9.
                if (value.Hour > 9)
                {
                    this.hour0.CurrentValue = int.Parse(value.Hour.ToString()[0].ToString());
                    this.hour1.CurrentValue = int.Parse(value.Hour.ToString()[1].ToString());
                }
                else
                {
                    this.hour0.CurrentValue = 0;
                    this.hour1.CurrentValue = int.Parse(value.Hour.ToString()[0].ToString());
                }
                if (value.Minute > 9)
                {
                    this.min0.CurrentValue = int.Parse(value.Minute.ToString()[0].ToString());
                    this.min1.CurrentValue = int.Parse(value.Minute.ToString()[1].ToString());
                }
                else
                {
                    this.min0.CurrentValue = 0;
                    this.min1.CurrentValue = int.Parse(value.Minute.ToString()[0].ToString());
                }
                if (value.Second > 9)
                {
                    this.sec0.CurrentValue = int.Parse(value.Second.ToString()[0].ToString());
                    this.sec1.CurrentValue = int.Parse(value.Second.ToString()[1].ToString());
                }
                else
                {
                    this.sec0.CurrentValue = 0;
                    this.sec1.CurrentValue = int.Parse(value.Second.ToString()[0].ToString());
                }
            }
        }

        public bool AutoUpdate
        {
            // True whenever a thread object exists, whether or not it is still running.
            get { return !(this.updateThread == null); }
            set
            {
                if (this.updateThread != null) { try { this.updateThread.Abort(); } catch { } }
                if (value)
                {
                    this.updateThread = new Thread(delegate()
                        {
                            try
                            {
                                while (true)
                                {
                                    // Example: a base of 08:00:00 with 90 seconds of machine time
                                    // passed gives 08:01:30.
                                    DateTime t = this._currentTime + (DateTime.Now - this.StartComputerTime);
                                    bool complete = false;
                                    // Invoke blocks until the UI thread has run the delegate, so
                                    // complete is already true on return and each pass sleeps
                                    // once, about a second between refreshes.
                                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (RefreshDelegate)delegate()
                                    {
                                        this.CurrentTime = t;
                                        complete = true;
                                    });
                                    try { do { Thread.Sleep(1000); } while (!this.stopTimer && !complete); if (this.stopTimer) break; }
                                    catch { }
                                }
                            }
                            catch { }
                        });
                    this.updateThread.Name = "Clock Thread";
                    this.updateThread.IsBackground = true;
                    this.updateThread.Start();
                }
            }
        }
        #endregion
    }
}
