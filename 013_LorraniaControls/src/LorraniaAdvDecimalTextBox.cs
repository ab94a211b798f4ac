/*
 * Wraps a LorraniaDecimalTextBox with the required-marker and error images in a horizontal base
 * panel, passing focus, text changes and FormatString through to the inner box. Each text change
 * is re-raised as the base Changed routed event, carrying the current text. The required and
 * maximum-length checks read the inner text, report failures through the base ShowError and return
 * an empty string when the check passes. On every measure pass the inner box is sized from the
 * control's Width and the overridable updateGUI hook is queued on the dispatcher.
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
    public class LorraniaAdvDecimalTextBox : LorraniaAdvBaseControl
    {
        /// <summary>
        /// Exposed publicly so that owners can work with the inner decimal box directly; it is the
        /// first child, placed before both images.
        /// </summary>
        public LorraniaDecimalTextBox TextBox = new LorraniaDecimalTextBox();

        public LorraniaAdvDecimalTextBox()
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
        /// Sets the inner width to Width less the error image width and a 10-unit gap, e.g. 150 -
        /// 16 - 10 = 124; with Width unset (NaN) the result is NaN and the box sizes itself. The
        /// size returned is the children's total width and their greatest height.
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
            // A new thread per measure pass only posts updateGUI back to the UI thread at
            // Background priority, so the hook runs after the current layout work instead of
            // inside it.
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
        /// Empty override point; updateGUIThread always posts it to the control's dispatcher
        /// thread.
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
        /// Declared with new, so it applies only when the caller holds this type; focus then goes
        /// to the inner box and the inner call's result is dropped.
        /// </summary>
        public new void Focus()
        {
            TextBox.Focus();
        }
        #endregion

        #region private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        /// <summary>
        /// The raised event always carries a null OldValue and the whole current text as NewValue.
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
        /// An error is shown only when the base required flag is set and the text is empty;
        /// otherwise the error image is hidden and an empty string is returned.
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
        /// Substitutes the limit for {0}, e.g. "Max {0}" with 12 becomes "Max 12". Text exactly as
        /// long as maxLength passes, and passing does not hide an error image already shown.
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
        /// Starts as an empty string and binds two-way by default; the change callback forwards
        /// every new value to the inner box.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            "FormatString",
            typeof(string),
            typeof(LorraniaAdvDecimalTextBox),
            new FrameworkPropertyMetadata(
                string.Empty,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnFormatStringPropertyChanged)
            )
        );
        #endregion

        #region OnFormatStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        /// <summary>
        /// Fires on real value changes, including those from bindings that bypass the CLR setter,
        /// and copies the new string to the inner decimal box.
        /// </summary>
        private static void OnFormatStringPropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e
            )
        {
            LorraniaAdvDecimalTextBox lorraniaTextBox = d as LorraniaAdvDecimalTextBox;
            if (lorraniaTextBox != null)
                lorraniaTextBox.TextBox.FormatString = (string)e.NewValue;
        }
        #endregion

        #region public string FormatString
        /// <summary>
        /// The getter reads the inner box, not the dependency property; the setter updates both, so
        /// the inner box still receives a value that SetValue treats as unchanged.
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
