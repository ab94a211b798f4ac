/*
 * A radio button that can turn the Return key into a move of keyboard focus to the next control.
 * When EnterKeyBehavior is NextControl, a Return press is consumed in the preview phase and focus
 * moves on. With any other setting, or any other key, the standard radio-button key handling runs.
 */
namespace Lorrania.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    /// <summary>
    /// Customised RadioButton Control
    /// </summary>
    public class LorraniaRadioButton : RadioButton
    {
        /// <summary>
        /// Initializes a new instance of the LorraniaRadioButton class
        /// </summary>
        public LorraniaRadioButton() 
        { 
        }

        public EnterKeyBehavior EnterKeyBehavior
        {
            get 
            {
                return (EnterKeyBehavior)this.GetValue(EnterKeyBehaviorProperty);
            }
            set 
            {
                this.SetValue(EnterKeyBehaviorProperty, value);
            }
        }
        /// <summary>
        /// Defaults to EnterKeyBehavior.Default, so Return keeps its normal behavior until a style
        /// or binding sets NextControl; the two-way default lets a plain binding write changes
        /// back.
        /// </summary>
        public static readonly DependencyProperty EnterKeyBehaviorProperty =
            DependencyProperty.Register("EnterKeyBehavior", typeof(EnterKeyBehavior), typeof(LorraniaRadioButton), new FrameworkPropertyMetadata(EnterKeyBehavior.Default, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnEnterKeyBehaviorChanged)));
        
        private static void OnEnterKeyBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { }


        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (EnterKeyBehavior == EnterKeyBehavior.NextControl && e.Key == Key.Return) 
            {
                // Marking the event handled in the preview phase keeps normal KeyDown handlers
                // from also acting on this Return press.
                e.Handled = true;
                // Focus moves on from whichever element currently holds keyboard focus, which need
                // not be this button.
                UIElement fwdElement = Keyboard.FocusedElement as UIElement;
                fwdElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
