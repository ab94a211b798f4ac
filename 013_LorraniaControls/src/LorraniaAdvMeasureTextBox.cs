/*
 * A horizontal control that wraps a LorraniaMeasureTextBox followed by the base's imgStar and
 * imgError images. Text changes in the inner box are raised again as the base ChangedEvent,
 * carrying the new text. Validate and ValidateMaxLength check the text against the required flag
 * and a length limit, and on failure return whatever ShowError returns. FormatString is forwarded
 * to the inner box. Each measure pass sizes the inner box from this control's Width and queues
 * updateGUI at background priority for subclasses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaAdvMeasureTextBox :AdvControls.LorraniaAdvBaseControl
    {        
        /// <summary>
        /// A public field created once per instance. Callers can reach the inner box directly
        /// through it.
        /// </summary>
        public LorraniaMeasureTextBox TextBox = new LorraniaMeasureTextBox(); 
        public LorraniaAdvMeasureTextBox()
            :base()
        {
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.Orientation = Orientation.Horizontal;
            TextBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            TextBox.VerticalAlignment = VerticalAlignment.Top;
            TextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
            this.Children.Add(TextBox);
            // The children are added in this order: text box, then star, then error image.
            this.Children.Add(imgStar);
            this.Children.Add(imgError);
        }

        /// <summary>
        /// Clears the inner box's text and puts focus back in it.
        /// </summary>
        void imgEraser_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TextBox.Clear();
            TextBox.Focus();
        }
        protected override Size MeasureOverride(Size availableSize)
        {            
            Size size;            
            size = new Size();           
            // Example: with Width 200 and an imgError width of 16, the inner box gets 174.
            TextBox.Width = this.Width - imgError.Width - 10;
            // The children sit side by side, so the reported width is the sum of their widths
            // and the reported height is the tallest child's height.
            foreach (UIElement child in this.InternalChildren)
            {                            
                 child.Measure(availableSize);
                size.Width += child.DesiredSize.Width;
                size.Height = Math.Max(size.Height, child.DesiredSize.Height);
            }
            // Every measure pass starts a new thread. That thread's only work is to queue
            // updateGUI on the dispatcher, so updateGUI runs on the UI thread after
            // higher-priority layout work.
            System.Threading.Thread myThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.updateGUIThread));
            myThread.Start();            
            return size;
        }
        public delegate void UpdateGUIDelegate();
        void updateGUIThread()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new UpdateGUIDelegate(this.updateGUI)); 
        }
        /// <summary>
        /// An empty hook that subclasses override. It runs on the UI thread after each measure
        /// pass.
        /// </summary>
        virtual protected void updateGUI()
        {
        }
        /// <summary>
        /// Hides rather than overrides the inherited Focus. Calls through this type move focus to
        /// the inner box, but calls through a base reference reach the inherited method.
        /// </summary>
        public void Focus()
        {
            TextBox.Focus();
        }        
        void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {            
            // The event carries null as the old value and the inner box's current text as the new
            // value.
            RoutedPropertyChangedEventArgs<object> args = new RoutedPropertyChangedEventArgs<object>(null, TextBox.Text, AdvControls.LorraniaAdvBaseControl.ChangedEvent);
            this.RaiseEvent(args);
        }        
        /// <summary>
        /// Returns an empty string when the field is valid, and hides imgError in that case. A
        /// required field with no text returns ShowError's result instead.
        /// </summary>
        public string Validate(string strError)
        {
            if (required && TextBox.Text.Length == 0)
            {                
                return ShowError(strError);
            }
            imgError.Visibility = Visibility.Hidden;
                return "";
        }
        /// <summary>
        /// Replaces "{0}" in the message with the limit. For example, "Max {0}" with 10 becomes
        /// "Max 10". It never hides imgError, so only Validate clears the error image.
        /// </summary>
        public string ValidateMaxLength(string strError, int maxLength)
        {
            if (TextBox.Text.Length > maxLength)
            {
                strError = strError.Replace("{0}", maxLength.ToString());
                return ShowError(strError);
            }
            return "";
        }
        public static readonly DependencyProperty FormatStringProperty =
           DependencyProperty.Register("FormatString", typeof(string), typeof(LorraniaAdvMeasureTextBox),
               new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnFormatStringPropertyChanged)));

        /// <summary>
        /// Copies the new format string to the inner box whenever the property changes, including
        /// changes that come through a binding.
        /// </summary>
        private static void OnFormatStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaAdvMeasureTextBox me = d as LorraniaAdvMeasureTextBox;
            if (me != null)
                me.TextBox.FormatString = (string)e.NewValue;
        }
        public string FormatString
        {
            // Reads from the inner box, not from the dependency property. The two values stay
            // equal only through the setter and the callback.
            get { return TextBox.FormatString; }
            set 
            {                
                SetValue(FormatStringProperty, value);
                TextBox.FormatString = value;
            }
        }
        
    }
}
