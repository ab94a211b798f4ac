/*
 * A small image button that adds a DropDownMenu property and custom handling of mouse presses.
 * Assigning a menu anchors it below this button. A press that lands on a Decorator whose templated
 * parent is a LorraniaToggleButton checks that toggle and consumes the event. A press on a
 * LorraniaImage whose logical parent is a LorraniaToggleButton does the same. Any other press goes
 * through the base button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaImageSmallDropDownButton : LorraniaImageSmallButton
    {
        #region Constructors

        public LorraniaImageSmallDropDownButton()
        {
            this.HorizontalAlignment = HorizontalAlignment.Center;
            this.VerticalAlignment = VerticalAlignment.Center;
            // These values replace the base constructor's 22 by 22.
            this.Width = 40;
            this.Height = 25;
        }

        #endregion

        public static readonly DependencyProperty DropDownMenuProperty =
                    DependencyProperty.Register("DropDownMenu",
                    typeof(LorraniaContextMenu), typeof(LorraniaImageSmallDropDownButton),
                    new FrameworkPropertyMetadata(null,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                        new PropertyChangedCallback(OnDropDownMenuChanged)));

        public LorraniaContextMenu DropDownMenu
        {
            get { return (LorraniaContextMenu)GetValue(DropDownMenuProperty); }
            set { SetValue(DropDownMenuProperty, value); }
        }

        private static void OnDropDownMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Nothing happens when the menu is cleared to null, so a previous menu keeps this
            // button as its PlacementTarget.
            if (d as LorraniaImageSmallDropDownButton != null && e.NewValue as LorraniaContextMenu != null)
            {
                (e.NewValue as LorraniaContextMenu).PlacementTarget = (d as LorraniaImageSmallDropDownButton);
                (e.NewValue as LorraniaContextMenu).Placement = PlacementMode.Bottom;
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            LorraniaToggleButton thisToggleButton = null;
            // This test accepts any Decorator subclass, such as Border. The toggle and image tests
            // use exact type equality, so subclasses of LorraniaToggleButton or LorraniaImage do
            // not match.
            if (e.OriginalSource is Decorator)
            { 
                Decorator tmpDecorator = e.OriginalSource as Decorator;
                if (tmpDecorator.TemplatedParent != null && tmpDecorator.TemplatedParent.GetType() == typeof(LorraniaToggleButton))
                {
                    thisToggleButton = tmpDecorator.TemplatedParent as LorraniaToggleButton;
                }
            }
            else if (e.OriginalSource != null && e.OriginalSource.GetType() == typeof(LorraniaImage))
            {
                LorraniaImage tmpImage = e.OriginalSource as LorraniaImage;
                // Parent is the logical parent, so for example an image set directly as a toggle
                // button's content qualifies.
                if (tmpImage.Parent != null && tmpImage.Parent.GetType() == typeof(LorraniaToggleButton))
                {
                    thisToggleButton = tmpImage.Parent as LorraniaToggleButton;
                }
            }

            if (thisToggleButton != null)
            {
                // This always sets IsChecked to true rather than flipping it, so a press on an
                // already checked toggle leaves it checked. Marking the preview event handled also
                // stops the bubbling MouseDown that shares its arguments.
                thisToggleButton.IsChecked = true;
                e.Handled = true;
            }
            else
            {
                base.OnPreviewMouseDown(e);
            }
        }
    }
}
