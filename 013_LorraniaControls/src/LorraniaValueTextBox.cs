/*
 * Base of the text boxes that edit a value rather than text (numbers, dates, times). The typed text
 * becomes the value when UpdateValue runs: when the box loses the keyboard focus, when Enter is
 * pressed, or when a grid column commits its cell. With EnterKeyBehavior NextControl or Tab, Enter
 * also moves the focus on to the next control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public abstract class LorraniaValueTextBox : TextBox
    {
        public static readonly DependencyProperty EnterKeyBehaviorProperty =
            DependencyProperty.Register("EnterKeyBehavior", typeof(EnterKeyBehavior), typeof(LorraniaValueTextBox), new FrameworkPropertyMetadata(EnterKeyBehavior.Default));

        public EnterKeyBehavior EnterKeyBehavior
        {
            get { return (EnterKeyBehavior)GetValue(EnterKeyBehaviorProperty); }
            set { SetValue(EnterKeyBehaviorProperty, value); }
        }

        /// <summary>
        /// Reads the text into the value and shows the value again in the box's format.
        /// </summary>
        public abstract void UpdateValue();

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UpdateValue();
                if (EnterKeyBehavior == EnterKeyBehavior.NextControl || EnterKeyBehavior == EnterKeyBehavior.Tab)
                {
                    e.Handled = true;
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    return;
                }
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            UpdateValue();
            base.OnLostKeyboardFocus(e);
        }
    }
}
