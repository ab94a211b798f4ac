/*
 * Wraps an inner LorraniaTextBox in a horizontally oriented container together with eraser,
 * lookup, star and error images taken from LorraniaAdvBaseControl. The Text, IsEnabled and
 * MaxLength dependency properties are copied onto the inner box, and each text change is raised as
 * ChangedEvent. Hovering shows the eraser, and clicking it clears the box. Each measure pass sizes
 * the inner box and then queues updateGUI at Background dispatcher priority so subclasses can
 * adjust after layout. Validate and ValidateMaxLength report problems through ShowError and return
 * its message, or "" when the check passes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using Lorrania.Controls.AdvControls;

namespace Lorrania.Controls
{
    public class LorraniaAdvTextBox : LorraniaAdvBaseControl
    {
        /// <summary>
        /// Public so callers and subclasses can reach the inner box directly. The constructor also
        /// hands it to the base as RefTextBox.
        /// </summary>
        public LorraniaTextBox TextBox = new LorraniaTextBox();

        public delegate void UpdateGUIDelegate();

        /// <summary>
        /// Changes to this property are copied into the inner box. Typing in the inner box writes
        /// back to it, and the Text getter reads the inner box.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(LorraniaAdvTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnTextPropertyChanged)));
        /// <summary>
        /// Declares its own IsEnabled, which hides the inherited one. It enables or disables only
        /// the inner box and the eraser and lookup images, never the container itself.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register("IsEnabled", typeof(bool), typeof(LorraniaAdvTextBox), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnIsEnabledPropertyChanged)));

        /// <summary>
        /// MaxLength is a string that must parse as an integer. int.Parse throws FormatException
        /// otherwise. The empty default is never parsed, because no change callback runs for a
        /// default value.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(string), typeof(LorraniaAdvTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnMaxLengthPropertyChanged)));
        public LorraniaAdvTextBox()
        {
            RefTextBox = TextBox;

            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.TextBox.HorizontalAlignment = HorizontalAlignment.Left;

            Orientation = Orientation.Horizontal;

            TextBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            TextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            TextBox.TextWrapping = TextWrapping.WrapWithOverflow;

            TextBox.VerticalAlignment = VerticalAlignment.Top;

            TextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
            TextBox.MouseEnter += new System.Windows.Input.MouseEventHandler(TextBox_MouseEnter);
            TextBox.MouseLeave += new System.Windows.Input.MouseEventHandler(TextBox_MouseLeave);

            // Children are added in order, so the text box comes first and the icons follow it
            // left to right.
            this.Children.Add(TextBox);
            this.Children.Add(imgEraser);
            this.Children.Add(imgLookUp);
            this.Children.Add(imgStar);
            this.Children.Add(imgError);
        }

        void TextBox_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // While the pointer is over the eraser itself, leaving the text box keeps the eraser
            // visible so it can still be clicked.
            if (isEraserMouseEnter)
                return;

            imgEraser.Visibility = Visibility.Hidden;
        }

        void TextBox_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgEraser.Visibility = (showEraser == true) ? Visibility.Visible : Visibility.Hidden;
        }

        protected override void imgEraser_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TextBox.Clear();
            TextBox.Focus();
        }

        protected override Size MeasureOverride(Size availableSize)
        {

            Size _ret = new Size();
            // With a fixed Width, the inner box gets that width minus the error image width minus
            // 10. For example, 200 - 16 - 10 = 174. Without one, it stretches.
            if (!Double.IsNaN(this.Width))
            {
                TextBox.HorizontalAlignment = HorizontalAlignment.Left;
                TextBox.Width = this.Width - imgError.Width - 10;

            }
            else
            {
                TextBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            }

            // Every child is measured against the full available size. The returned size is the
            // sum of the children's widths and the tallest child's height.
            foreach (UIElement element in InternalChildren)
            {
                element.Measure(availableSize);
                _ret.Width += element.DesiredSize.Width;
                _ret.Height = Math.Max(_ret.Height, element.DesiredSize.Height);
            }


            // A new thread starts on every measure pass. It only queues updateGUI through the
            // dispatcher, so updateGUI itself runs on the UI thread after the pending layout work.
            Thread t = new Thread(new ThreadStart(updateGUIThread));
            t.Start();
            return _ret;

        }

        private void updateGUIThread()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new UpdateGUIDelegate(updateGUI));

        }
        /// <summary>
        /// Empty here. It is a hook for subclasses to adjust their look once layout has settled.
        /// </summary>
        virtual protected void updateGUI()
        {
        }

        /// <summary>
        /// Hides the inherited Focus and sends keyboard focus to the inner box.
        /// </summary>
        public void Focus()
        {
            TextBox.Focus();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The old value is always null and the new value is the current text.
            this.SetCurrentValue(TextProperty, TextBox.Text);
            RoutedPropertyChangedEventArgs<object> args = new RoutedPropertyChangedEventArgs<object>(null, TextBox.Text, ChangedEvent);
            this.RaiseEvent(args);
        }

        public string Validate(string strError)
        {
            // Only a required, empty box fails this check. Otherwise the error image is hidden and
            // "" is returned.
            if (required && TextBox.Text.Length == 0)
            {
                return ShowError(strError);
            }
            else
                imgError.Visibility = Visibility.Hidden;

            return "";
        }

        public string ValidateMaxLength(string strError, int maxLength)
        {
            if (TextBox.Text.Length > maxLength)
            {
                // "{0}" in the message becomes the limit. For example, "At most {0} characters"
                // with 50 becomes "At most 50 characters". Unlike Validate, a pass here does not
                // hide the error image.
                strError = strError.Replace("{0}", "" + maxLength);
                return ShowError(strError);
            }
            return "";
        }

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaAdvTextBox o = d as LorraniaAdvTextBox;
            if (o != null)
            {
                o.TextBox.Text = (string)e.NewValue;
             }
        }

        public string Text
        {
            get
            {
                return TextBox.Text;
            }
            set
            {
                this.SetValue(TextProperty, value);
                // SetValue already triggers OnTextPropertyChanged, which writes the inner box, so
                // the next line writes the same text a second time.
                TextBox.Text = value;
            }
        }


        private static void OnIsEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaAdvTextBox o = d as LorraniaAdvTextBox;
            if (o != null)
            {
                SetIsEnabled(o, (bool)e.NewValue);
            }
        }

        public bool IsEnabled
        {
            get
            {
                return (bool)this.GetValue(IsEnabledProperty);
            }
            set
            {
                this.SetValue(IsEnabledProperty, value);
                SetIsEnabled(this, value);
            }
        }
        /// <summary>
        /// Only the inner box, the eraser and the lookup image are switched. The star and error
        /// images keep their state.
        /// </summary>
        private static void SetIsEnabled(LorraniaAdvTextBox c, bool b)
        {
            if (c.TextBox != null)
                c.TextBox.IsEnabled = b ;
            if (c.imgEraser != null)
                c.imgEraser.IsEnabled = b;
            if (c.imgLookUp != null)
                c.imgLookUp.IsEnabled = b;
        }

        private static void OnMaxLengthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaAdvTextBox o = d as LorraniaAdvTextBox;
            if (o != null)
            {
                 o.TextBox.MaxLength = int.Parse((string)e.NewValue);
            }
        }

        public string MaxLength
        {
            get
            {
                // Reads the limit from the inner box. It returns "0" when no limit is set, since 0
                // means unlimited for a WPF TextBox.
                return TextBox.MaxLength + "";
            }
            set
            {
                this.SetValue(MaxLengthProperty, value);
                TextBox.MaxLength = int.Parse(value);
            }
        }
    }
}
