/*
 * A check box that can turn the Enter key into a move to the next focusable control, depending on
 * EnterKeyBehavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaCheckBox : CheckBox
    {
        #region EnterKeyBehavior

        public static readonly DependencyProperty EnterKeyBehaviorProperty =
            DependencyProperty.Register("EnterKeyBehavior", typeof(EnterKeyBehavior), typeof(LorraniaCheckBox), new FrameworkPropertyMetadata(Lorrania.Controls.EnterKeyBehavior.Default, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnEnterKeyBehaviorChanged)));

        public EnterKeyBehavior EnterKeyBehavior
        {
            get { return (EnterKeyBehavior)GetValue(EnterKeyBehaviorProperty); }
            set { SetValue(EnterKeyBehaviorProperty, value); }
        }

        /// <summary>
        /// Does nothing. The behavior is read directly in OnPreviewKeyDown on each key press.
        /// </summary>
        private static void OnEnterKeyBehaviorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {

        }

        #endregion

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Marking Return as handled stops the check box from processing it before focus moves
            // on. Every other key, and every other behavior, goes to the base class unchanged.
            if (this.EnterKeyBehavior == EnterKeyBehavior.NextControl && e.Key == Key.Return)
            {
                e.Handled = true;

                // Focus moves on from whatever element has keyboard focus. That element is not
                // necessarily this check box.
                UIElement element = Keyboard.FocusedElement as UIElement;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
