/*
 * Shows and edits a 24-hour time in a masked HH:MM box, and keeps a nullable TimeSpan worked out
 * from the masked text. When the bindable Time string changes, the property callback loads the new
 * text into the MaskedTextProvider and Text. The SetTimeSpan overloads and SetTime fill the
 * provider one character at a time and then call UpdateText. OnKeyDown filters digits by caret
 * position, so hours stay at 23 or below and the minutes' tens digit stays at 5 or below. On lost
 * focus the control recomputes TimeSpan from the display string and writes that string back to
 * Time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaTimeMaskedTextBox :LorraniaMaskedTextBox
    {
        /// <summary>
        /// Binds two-way by default, so the assignment in OnLostFocus pushes the display string to
        /// a bound source. The callback runs on every change, including changes that come from the
        /// binding.
        /// </summary>
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(string), typeof(LorraniaTimeMaskedTextBox),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnRequiredPropertyChanged)));
        public string Time
        {
            get { return (string)GetValue(TimeProperty); }
            set 
            {                
                SetValue(TimeProperty, value);
                this.Text = value;
            }
        }
            
        /// <summary>
        /// Skips null values, so clearing the source leaves the current text as it is. Otherwise
        /// the provider is set first and Text is set second, so both hold the same string.
        /// </summary>
        private static void OnRequiredPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaTimeMaskedTextBox me = d as LorraniaTimeMaskedTextBox;
            if (me != null && e.NewValue != null)
            {
                me.MaskedTextProvider.Set((string)e.NewValue);
                me.Text = (string)e.NewValue;
            }
        }
        public LorraniaTimeMaskedTextBox
            
            ()
            : base()
        {
            // Five positions: digits at 0, 1, 3 and 4, with the colon at 2. The fixed indexes in
            // CalculateTimeSpan, SetTime and OnKeyDown depend on this layout.
            this.Mask = "##:##";
            this.TextAlignment = TextAlignment.Center;
            this.Width = 50;
        }
        /// <summary>
        /// Stores TimeSpan and then writes two-digit, zero-padded hours and minutes. For example, 7
        /// and 5 become '0','7',':','0','5', which displays as "07:05". Time is not assigned here;
        /// it follows on the next lost focus.
        /// </summary>
        private void SetTimeSpan(int hours, int minutes)
        {
            this.MaskedTextProvider.Clear();
            
            TimeSpan = new TimeSpan(hours, minutes, 0);            
            if (hours < 10)
            {
                this.MaskedTextProvider.InsertAt('0', 0);
                this.MaskedTextProvider.InsertAt(hours.ToString()[0], 1);
                this.MaskedTextProvider.InsertAt(':', 2);
            }
            else
            {
                this.MaskedTextProvider.InsertAt(hours.ToString()[0], 0);
                this.MaskedTextProvider.InsertAt(hours.ToString()[1], 1);   
                this.MaskedTextProvider.InsertAt(':', 2);
            }   
            if (minutes < 10)
            {
                this.MaskedTextProvider.InsertAt('0', 3);
                this.MaskedTextProvider.InsertAt(minutes.ToString()[0], 4);
            }
            else
            {
                this.MaskedTextProvider.InsertAt(minutes.ToString()[0], 3);
                this.MaskedTextProvider.InsertAt(minutes.ToString()[1], 4);
            }
            UpdateText();
        }
        /// <summary>
        /// A null input clears only TimeSpan and leaves the displayed text unchanged.
        /// </summary>
        public void SetTimeSpan(DateTime? dateTime)
        {
            if (dateTime.HasValue)
            {
                this.SetTimeSpan(dateTime.Value);
            }
            else
            {
                this.TimeSpan = null;
            }
        }
        public void SetTimeSpan(DateTime dateTime)
        {
            // Only the hour and minute of the day are used. Seconds and the date are dropped.
            this.SetTimeSpan(dateTime.TimeOfDay.Hours, dateTime.TimeOfDay.Minutes);
        }
        public void SetTimeSpan(TimeSpan timeSpan)
        {          
            // Hours is the hours component (0-23), not the total hours. So a TimeSpan of 1 day
            // 2:30 shows as "02:30".
            this.SetTimeSpan(timeSpan.Hours, timeSpan.Minutes);
        }
        public void SetTimeSpan(TimeSpan? timeSpan)
        {
            if (timeSpan.HasValue)
                this.SetTimeSpan(timeSpan.Value.Hours, timeSpan.Value.Minutes);
            else
                this.TimeSpan = null;

        }
        public TimeSpan? TimeSpan { get; set; }
        /// <summary>
        /// Expects the display string with '_' as the prompt character. Any unfilled digit gives
        /// null; for example, "12:3_" gives null and "09:45" gives 9h45m. A string shorter than
        /// five characters, or digits that fail to parse, throws inside the try, and the catch
        /// turns that into null.
        /// </summary>
        public void CalculateTimeSpan(string input)
        {
            try
            {
                if (input[0] == '_' || input[1] == '_' || input[3] == '_' || input[4] == '_')
                {
                    this.TimeSpan = null;
                }
                else
                {
                    int hour = int.Parse(input.Substring(0, 2));
                    int minutes = int.Parse(input.Substring(3, 2));
                    TimeSpan = new TimeSpan(hour, minutes, 0);
                }
            }
            catch
            {
                TimeSpan = null;
            }            
        }
        /// <summary>
        /// A null input writes an empty "__:__" pattern and clears TimeSpan. Otherwise it reads
        /// "HH:MM" from positions 0-1 and 3-4. If parsing fails, the exception is swallowed, and
        /// the previous text and TimeSpan stay as they were.
        /// </summary>
        public void SetTime(string input)
        {
            if (input == null)
            {
                this.TimeSpan = null;
                this.MaskedTextProvider.Clear();
                this.MaskedTextProvider.InsertAt('_', 0);
                this.MaskedTextProvider.InsertAt('_', 1);
                this.MaskedTextProvider.InsertAt(':', 2);
                this.MaskedTextProvider.InsertAt('_', 3);
                this.MaskedTextProvider.InsertAt('_', 4);
                UpdateText();
            }
            else
            {
                try
                {
                    int hour = int.Parse(input.Substring(0, 2));
                    int minutes = int.Parse(input.Substring(3, 2));
                    this.SetTimeSpan(hour, minutes);
                }
                catch (Exception ex)
                {
                    string aa = ex.Message;
                }
            }
        }
      
        /// <summary>
        /// The steps run in this order: refresh the text, derive TimeSpan from the current display
        /// string, then assign Time. Assigning Time runs the callback and updates any two-way bound
        /// source.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            UpdateText();
            CalculateTimeSpan(this.MaskedTextProvider.ToDisplayString());
            this.Time = this.MaskedTextProvider.ToDisplayString();
        }
        /// <summary>
        /// Tab is handled explicitly so focus moves to the next element instead of being treated as
        /// input. The key filters apply only at caret positions 0, 1 and 3. Positions 2 and 4 are
        /// not filtered here.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {                
                MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
                return;
            }
            // At the first hour digit only 0-2 are accepted. Every other key, including Backspace
            // and the arrow keys, is swallowed.
            if (this.CaretIndex == 0)
            {
                if (e.Key == Key.D0 || e.Key == Key.NumPad0 || e.Key == Key.D1 || e.Key == Key.NumPad1 || e.Key == Key.D2 || e.Key == Key.NumPad2)
                {
                    // Typing a valid first digit wipes the whole provider, so entry always starts
                    // again from an empty time.
                    this.MaskedTextProvider.Clear();
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if (this.CaretIndex == 1)
            {
                // Reads the first hour digit from Text, so Text must hold at least one character
                // here. When that digit is '2', the second digit is limited to 0-3, which keeps
                // the maximum at 23.
                string hour = this.Text.Substring(0, 1);
                if (hour == "2")
                {
                    if (e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                    e.Handled = false;              
            }
            else if (this.CaretIndex == 3)
            {
                // The tens digit of the minutes is limited to 0-5, which keeps the minutes at 59
                // or below.
                if (e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
    }
}
