/*
 * Combines a LorraniaDateTimePicker with a faint today image in a horizontal base panel that also
 * holds the base's required-star and error images. The today image has zero height until the mouse
 * enters the panel, and clicking it sets the picker to the current time minus one minute. Value
 * changes from the inner picker are re-raised as the base's ChangedEvent, and Validate enforces
 * the required flag. Its own IsEnabled property forwards the enabled state to the picker and the
 * today image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CysaVio.Utilities;

namespace Lorrania.Controls
{
    ///////////////////////////////////	LORRANIA_ADV_DATE_TIME_PICKER /////////////////
    #region LORRANIA_ADV_DATE_TIME_PICKER
    public class LorraniaAdvDateTimePicker : AdvControls.LorraniaAdvBaseControl
    {
        #region Property
        private int IMG_TODAY_W = 28;
        /// <summary>
        /// Height the today image takes while the mouse is over the panel. Leaving resets it to 0,
        /// which hides the image without changing its Visibility.
        /// </summary>
        private int IMG_TODAY_H = 15;

        /// <summary>
        /// Field initializers run before the constructor, so the picker and image already exist
        /// when the constructor wires their events. Static factories build them because an
        /// initializer cannot call instance methods.
        /// </summary>
        public LorraniaDateTimePicker DateTimePicker = CreateDateTimePicker();
        protected Image imgToday = CreateImage();
        #endregion

        #region Constructor
        public LorraniaAdvDateTimePicker()
        {
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.Orientation = Orientation.Horizontal;
            this.Loaded += new RoutedEventHandler(LorraniaAdvDateTimePicker_Loaded);
            this.MouseEnter += new MouseEventHandler(LorraniaAdvDateTimePicker_MouseEnter);
            this.MouseLeave += new MouseEventHandler(LorraniaAdvDateTimePicker_MouseLeave);

            DateTimePicker.ValueChanged += new RoutedPropertyChangedEventHandler<Object>(DateTimePicker_ValueChanged);

            imgToday.MouseUp += new MouseButtonEventHandler(imgToday_MouseUp);            

            this.Children.Add(DateTimePicker);
            // imgStar and imgError come from the base class; children are added in this order.
            this.Children.Add(imgStar);
            this.Children.Add(imgToday);
            this.Children.Add(imgError);
        }

        void LorraniaAdvDateTimePicker_MouseLeave(object sender, MouseEventArgs e)
        {
            imgToday.Height = 0;
        }

        void LorraniaAdvDateTimePicker_MouseEnter(object sender, MouseEventArgs e)
        {
            imgToday.Height = IMG_TODAY_H;
        }

        void LorraniaAdvDateTimePicker_Loaded(object sender, RoutedEventArgs e)
        {
            BrushConverter brushConverter = new BrushConverter();
            // Giving the panel a Background lets its empty space take part in hit testing, so
            // MouseEnter and MouseLeave fire over the whole panel and not only over its children.
            Brush brush = (Brush)brushConverter.ConvertFrom("#01FFFFFF");
            this.Background = brush;
        }

        void imgToday_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Subtracts one minute, the same as SetValueToNow; a click at 10:30 yields 10:29.
            DateTimePicker.Value = DateTime.Now.AddMinutes(-1);
        }

        #endregion      

        #region GUI
        protected override Size MeasureOverride(Size availableSize)
        {
            Size size = new Size();
            // The picker width is the panel's Width less the today image and 10 units of spacing,
            // e.g. 150 - 28 - 10 = 112. An unset Width is NaN, which leaves the picker auto-sized.
            DateTimePicker.Width = this.Width - imgToday.Width - 10;

            foreach (UIElement element in InternalChildren)
            {
                element.Measure(availableSize);
                // Each child is measured against the full available size; the result is the sum of
                // the children's widths and the tallest child's height.
                size.Width += element.DesiredSize.Width;
                size.Height = Math.Max(size.Height, element.DesiredSize.Height);
            }
            return size;
        }
        #endregion

        #region Method
        public void Focus()
        {
            DateTimePicker.Focus();
        }

        public void SetValueToNow()
        {
            DateTimePicker.Value = DateTime.Now.AddMinutes(-1);
        }

        public void SetToBlank()
        {
            // Clears the picker so that it holds no value.
            DateTimePicker.Value = null;
        }

        /// <summary>
        /// Returns ShowError's result when required is set and the picker has no value. Otherwise
        /// it hides the error image and returns an empty string, so an empty result means valid.
        /// </summary>
        public String Validate(String strError)
        {
            if (this.required)
            {
                if (DateTimePicker.Value.HasValue == false)
                {
                    return ShowError(strError);
                }
            }

            imgError.Visibility = System.Windows.Visibility.Hidden;
            return "";
        }

        void DateTimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // Re-raises the change as the base's ChangedEvent, with the picker's old value and its
            // current value as the new one.
            RoutedPropertyChangedEventArgs<Object> args = new RoutedPropertyChangedEventArgs<Object>(e.OldValue, DateTimePicker.Value, ChangedEvent);
            RaiseEvent(args);
        }
        #endregion

        #region Static
        private static LorraniaDateTimePicker CreateDateTimePicker()
        {
            LorraniaDateTimePicker picker = new LorraniaDateTimePicker();
            picker.HorizontalAlignment = HorizontalAlignment.Stretch;
            picker.VerticalAlignment = VerticalAlignment.Top;

            return picker;
        }

        private static Image CreateImage()
        {
            Image img = new Image();
            img.VerticalAlignment = VerticalAlignment.Top;
            img.Width = 28;
            img.Height = 0;
            img.Margin = new Thickness(2, 2, 0, 0);
            img.Opacity = 0.3;
            img.Source = ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/LorraniaAdvToday.png");
            img.Cursor = System.Windows.Input.Cursors.Hand;

            return img;
        }
        // Using a DependencyProperty as the backing store for IsEnabled.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register("IsEnabled",
                                                                        typeof(bool),
                                                                        typeof(LorraniaAdvDateTimePicker),
                                                                        new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                        new PropertyChangedCallback(OnIsEnabledPropertyChanged)));

        private static void OnIsEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaAdvDateTimePicker c = d as LorraniaAdvDateTimePicker;
            if (c != null)
            {
                SetIsEnabled(c, (bool)e.NewValue);
            }
        }

        /// <summary>
        /// Shadows the inherited IsEnabled and forwards the state only to the picker and the today
        /// image. The setter applies it directly, and again through the change callback when the
        /// value differs.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return (bool)GetValue(IsEnabledProperty);
            }
            set
            {
                this.SetValue(IsEnabledProperty, value);
                SetIsEnabled(this, value);
            }
        }

        private static void SetIsEnabled(LorraniaAdvDateTimePicker c, bool b)
        {
            if (c.DateTimePicker != null)
                c.DateTimePicker.IsEnabled = b;

            if (c.imgToday != null)
                c.imgToday.IsEnabled = b;
        }
        #endregion
    }
    #endregion
}
