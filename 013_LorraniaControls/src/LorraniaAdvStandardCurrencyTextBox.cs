/*
 * Hosts a LorraniaStandardCurrencyTextBox beside the required-marker and error images in a
 * horizontal base panel. The control forwards focus, text changes and the FormatString setting to
 * the inner box. Every text change is re-raised as the base Changed routed event, carrying the new
 * text. Validate and ValidateMaxLength check the inner text, report failures through the base
 * ShowError and return an empty string on success. Each measure pass also sizes the inner box from
 * the control's Width and queues the overridable updateGUI hook on the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Drawing;
using Lorrania.Controls.AdvControls;

namespace Lorrania.Controls
{
    public class LorraniaAdvStandardCurrencyTextBox : LorraniaAdvBaseControl
    {
        /// <summary>
        /// Public so that callers can reach the inner currency box directly; it is added first,
        /// ahead of imgStar and imgError.
        /// </summary>
        public LorraniaStandardCurrencyTextBox TextBox = new LorraniaStandardCurrencyTextBox();

        public LorraniaAdvStandardCurrencyTextBox()
            : base()
        {
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            this.Orientation = System.Windows.Controls.Orientation.Horizontal;

            TextBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            TextBox.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            TextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);

            this.Children.Add(TextBox);
            this.Children.Add(imgStar);
            this.Children.Add(imgError);
        }

        #region private void imgEraser_MouseUp(object sender, MouseButtonEventArgs e)
        private void imgEraser_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TextBox.Clear();
            TextBox.Focus();
        }
        #endregion

        #region protected override Size MeasureOverride(Size availableSize)
        /// <summary>
        /// The inner width is Width minus the error image width and a 10-unit gap, e.g. 200 - 16 -
        /// 10 = 174; an unset Width (NaN) gives NaN, which leaves the box auto-sized. The returned
        /// size is the children's total width and their greatest height.
        /// </summary>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            System.Windows.Size desiredSize = new System.Windows.Size();
            TextBox.Width = Width - imgError.Width - 10;
            foreach (UIElement child in this.InternalChildren)
            {
                child.Measure(availableSize);
                desiredSize.Width += child.DesiredSize.Width;
                desiredSize.Height = Math.Max(desiredSize.Height, child.DesiredSize.Height);
            }
            // Every measure pass starts a short-lived thread whose only job is to queue updateGUI,
            // so the hook runs later on the UI thread at Background priority, after the pending
            // layout work.
            Thread thUpdateGUI = new Thread(updateGUIThread);
            thUpdateGUI.Start();
            return desiredSize;
        }

        #endregion

        #region private void updateGUIThread()
        private void updateGUIThread()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new UpdateGUIDelegate(updateGUI));
        }

        #endregion

        #region protected virtual void updateGUI()
        /// <summary>
        /// Empty hook for subclasses; updateGUIThread always dispatches it onto the control's
        /// dispatcher thread.
        /// </summary>
        protected virtual void updateGUI()
        {
        }

        #endregion

        #region public delegate void UpdateGUIDelegate();
        public delegate void UpdateGUIDelegate();

        #endregion

        #region public void Focus()
        /// <summary>
        /// Hides the inherited Focus, so the call is redirected to the inner box only when it is
        /// made through this type; the inner call's result is discarded.
        /// </summary>
        public new void Focus()
        {
            TextBox.Focus();
        }
        #endregion

        #region private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        /// <summary>
        /// Listeners receive OldValue as null and NewValue as the full current text, not the
        /// change.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            RoutedPropertyChangedEventArgs<object> arg =
                    new RoutedPropertyChangedEventArgs<object>(null, TextBox.Text, LorraniaAdvBaseControl.ChangedEvent);
            this.RaiseEvent(arg);
        }
        #endregion

        #region public string Validate(string strError)
        /// <summary>
        /// Fails only when the base required flag is set and the text is empty; a pass hides the
        /// error image and returns an empty string.
        /// </summary>
        public string Validate(string strError)
        {
            if (this.required && TextBox.Text.Length == 0)
                return ShowError(strError);
            imgError.Visibility = Visibility.Hidden;
            return "";
        }
        #endregion

        #region public string ValidateMaxLength(string strError, int maxLength)
        /// <summary>
        /// The {0} placeholder is replaced with the limit, e.g. "At most {0} characters" with 10
        /// gives "At most 10 characters". Text of exactly maxLength passes, and a pass leaves the
        /// error image as it was.
        /// </summary>
        public string ValidateMaxLength(string strError, int maxLength)
        {
            if (TextBox.Text.Length > maxLength)
            {
                strError = strError.Replace("{0}", "" + maxLength);
                return ShowError(strError);
            }
            return "";
        }
        #endregion

        #region public readonly DependencyProperty FormatStringProperty
        /// <summary>
        /// Defaults to an empty string and binds two-way by default; its change callback is the
        /// path by which bound values reach the inner box.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            "FormatString",
            typeof(string),
            typeof(LorraniaAdvStandardCurrencyTextBox),
            new FrameworkPropertyMetadata(
                string.Empty,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnFormatStringPropertyChanged)
            )
        );
        #endregion

        #region OnFormatStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        /// <summary>
        /// Runs whenever the stored value changes, including through data binding, which never
        /// calls the CLR setter, and copies the new string to the inner box.
        /// </summary>
        private static void OnFormatStringPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e
            )
        {
            LorraniaAdvStandardCurrencyTextBox lorraniaTextBox = d as LorraniaAdvStandardCurrencyTextBox;
            if (lorraniaTextBox != null)
                lorraniaTextBox.TextBox.FormatString = (string)e.NewValue;
        }
        #endregion

        #region public string FormatString
        /// <summary>
        /// Reads from the inner box rather than from the dependency property. The setter writes
        /// both, so the inner box is updated even when SetValue sees no change and skips the
        /// callback.
        /// </summary>
        public string FormatString
        {
            get { return TextBox.FormatString; }
            set {
                SetValue(FormatStringProperty, value);
                TextBox.FormatString = value;
            }
        }
        #endregion
    }
}
