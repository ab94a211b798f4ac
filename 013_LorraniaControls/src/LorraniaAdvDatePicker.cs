/*
 * Combines a date picker with a clickable "today" image that appears only while the mouse is over
 * the control and sets the picker to the current date and time. A hand-written MeasureOverride
 * lays the children out side by side and sizes the picker from the control's own Width minus the
 * image width. Value changes from the inner picker are raised again as the base control's Changed
 * event. Validate reports a missing required value, and the ShowToday and IsEnabled dependency
 * properties pass their settings on to the image and the picker.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using CysaVio.Utilities;
using CysaVio;
using System.Windows.Media;
using Lorrania.Controls.AdvControls;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaAdvDatePicker : LorraniaAdvBaseControl
    {
        #region "Constructor"
        public LorraniaAdvDatePicker()
        {
            // add event handlers
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // The star and error images added below are not declared in this class and come from
            // the base control.
            this.Orientation = System.Windows.Controls.Orientation.Horizontal;
            this.Loaded += new System.Windows.RoutedEventHandler(LorraniaAdvDatePicker_Loaded);
            this.MouseEnter += new System.Windows.Input.MouseEventHandler(LorraniaAdvDatePicker_MouseEnter);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(LorraniaAdvDatePicker_MouseLeave);
            this.DatePicker.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.DatePicker.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.DatePicker.ValueChanged += new RoutedPropertyChangedEventHandler<object>(DatePicker_ValueChanged);
            this.imgToday.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.imgToday.Width = IMG_TODAY_W;
            // A height of 0 keeps the image hidden until the mouse enters; the mouse handlers
            // switch it between 0 and IMG_TODAY_H.
            this.imgToday.Height = 0;
            this.imgToday.Margin = new System.Windows.Thickness(2.0, 2.0, 0.0, 0.0);
            this.imgToday.Opacity = 0.3;
            this.imgToday.Source = ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/LorraniaAdvToday.png");
            this.imgToday.Cursor = Cursors.Hand;
            this.imgToday.MouseUp += new System.Windows.Input.MouseButtonEventHandler(imgToday_MouseUp);

            this.Children.Add(this.DatePicker);
            this.Children.Add(this.imgStar);
            this.Children.Add(this.imgToday);
            this.Children.Add(this.imgError);
        }

        void LorraniaAdvDatePicker_MouseLeave(object sender, MouseEventArgs e)
        {
            this.imgToday.Height = 0;
        }

        void LorraniaAdvDatePicker_MouseEnter(object sender, MouseEventArgs e)
        {
            this.imgToday.Height = IMG_TODAY_H;
        }

        void LorraniaAdvDatePicker_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
            // An alpha of 01 makes the background practically invisible but still non-null, so the
            // whole panel area takes part in hit testing and MouseEnter and MouseLeave also fire
            // over the gaps between children.
            this.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#01FFFFFF");
        }
        #endregion

        #region "FindMe"
        void imgToday_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Uses DateTime.Now, so the time of day is stored along with the date.
            this.DatePicker.Value = System.DateTime.Now;
        }
        #endregion

        #region "Overrides Members"
        /// <summary>
        /// Instance field initializers run before the constructor body, so these sizes and the
        /// DatePicker and imgToday instances are ready when the constructor uses them.
        /// </summary>
        private int IMG_TODAY_W = 28;
        private int IMG_TODAY_H = 15;
        public LorraniaDatePicker DatePicker = new LorraniaDatePicker();
        protected System.Windows.Controls.Image imgToday = new System.Windows.Controls.Image();

        protected override Size MeasureOverride(Size availableSize)
        {
            Size size = new Size();

            // Example: a Width of 200 with the image at its initial 28 gives the picker 162; after
            // ShowToday is set to "true" the image is 11 wide and the picker gets 179.
            this.DatePicker.Width = this.Width - this.imgToday.Width - 10.0;
            foreach (System.Windows.UIElement element in this.InternalChildren)
            {
                // Every child is measured against the full available size; the widths are summed
                // and the tallest child sets the height, as for a horizontal row.
                element.Measure(availableSize);
                size.Width += element.DesiredSize.Width;
                size.Height = Math.Max(size.Height, element.DesiredSize.Height);
            }
            return size;
        }
        #endregion

        #region "Methods"
        public void Focus()
        {
            this.DatePicker.Focus();
        }
        public string Validate(string strError)
        {
            // Only a required picker with a null value counts as an error, returning ShowError's
            // text; otherwise the error image is hidden and an empty string signals that the value
            // is valid.
            if (this.required == true)
            {
                if (this.DatePicker.Value == null)
                {
                    return ShowError(strError);
                }
            }
            this.imgError.Visibility = Visibility.Hidden;
            return "";
        }
        #endregion

        #region "Event Handlers"
        void DatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Keeps the old value from the inner event but reads the new value back from the
            // picker.
            RoutedPropertyChangedEventArgs<object> abc = new RoutedPropertyChangedEventArgs<object>(e.OldValue, this.DatePicker.Value, LorraniaAdvBaseControl.ChangedEvent);
            this.RaiseEvent(abc);
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Typed as string rather than bool and owned by LorraniaAdvBaseControl; the text is parsed
        /// into showToday.
        /// </summary>
        public static readonly DependencyProperty ShowTodayProperty =
        DependencyProperty.Register("ShowToday", typeof(string), typeof(LorraniaAdvBaseControl),
            new FrameworkPropertyMetadata(string.Empty,
                System.Windows.FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnShowTodayPropertyChanged)));

        protected bool showToday = true;
        private static void OnShowTodayPropertyChanged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaAdvDatePicker c = d as LorraniaAdvDatePicker;
            if (c != null)
            {
                // TryParse accepts only "true" or "false" in any letter case; anything else,
                // including the empty default, leaves showToday false and the image width at 0.
                Boolean.TryParse((string)(e.NewValue), out c.showToday);
                c.imgToday.Width = (c.showToday == true)? 11:0;
            }
        }

        public string ShowToday
        {
            get { return (string)GetValue(ShowTodayProperty); }
            set
            {
                this.SetValue(ShowTodayProperty, value);
                // Repeats the callback's work so the width is updated even when SetValue sees no
                // change and skips the callback.
                Boolean.TryParse(value, out this.showToday);
                this.imgToday.Width = (this.showToday == true) ? 11 : 0;
            }
        }
        /// <summary>
        /// Registers a separate IsEnabled property on this type, which the new keyword below uses
        /// to hide the inherited one; changes reach the picker and the image through SetIsEnabled.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.Register("IsEnabled", typeof(bool), typeof(LorraniaAdvDatePicker),
            new FrameworkPropertyMetadata(true,
                System.Windows.FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnIsEnabledPropertyChanged)));

        private static void OnIsEnabledPropertyChanged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaAdvDatePicker c = d as LorraniaAdvDatePicker;
            if (c != null)
            {
                SetIsEnabled(c, (bool)e.NewValue);
            }
        }
        public new bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set
            {
                base.SetValue(IsEnabledProperty, value);
                SetIsEnabled(this, value);
            }
        }
        /// <summary>
        /// Updates only the inner picker and the image, not the state of the containing panel
        /// itself.
        /// </summary>
        private static void SetIsEnabled(LorraniaAdvDatePicker c, bool b)
        {
            if (c.DatePicker != null)
            {
                c.DatePicker.IsEnabled = b;
            }
            if (c.imgToday != null)
            {
                c.imgToday.IsEnabled = b;
            }
        }
        #endregion
    }
}
