/*
 * Attaches a context menu to an image button and turns presses on an inner toggle button into
 * checking that toggle. Setting DropDownMenu points the menu's placement at this button, directly
 * below it. A preview mouse-down is matched to a LorraniaToggleButton when it lands on the
 * toggle's decorator chrome or on its image child; such presses check the toggle and are marked
 * handled, and all other presses go to the base handler.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorrania.Controls
{
    /// <summary>
    /// LorraniaImageDropDownButton
    /// </summary>
    public class LorraniaImageDropDownButton : LorraniaImageButton
    {
        /// <summary>
        /// These values are set after the base constructor runs, so they replace any alignment or
        /// size set there.
        /// </summary>
        public LorraniaImageDropDownButton() : base()
        {
            HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            VerticalAlignment = System.Windows.VerticalAlignment.Center;

            Width = 90;
            Height = 25;
        }

        #region DropDownMenu public property

        /// <summary>
        /// DropDownMenu - public property
        /// </summary> 
        public LorraniaContextMenu DropDownMenu
        {
            get { return (LorraniaContextMenu)GetValue(DropDownMenuProperty); }
            set { SetValue(DropDownMenuProperty, value); }
        }

        /// <summary>
        /// Two-way by default, so a binding on DropDownMenu writes back without an explicit Mode.
        /// </summary>
        public static readonly DependencyProperty DropDownMenuProperty =
            DependencyProperty.Register("DropDownMenu", typeof(LorraniaContextMenu),
            typeof(LorraniaImageDropDownButton),
            new FrameworkPropertyMetadata(null,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDropDownMenuChanged));

        /// <summary>
        /// A null new value changes nothing, so the previous menu keeps this button as its
        /// PlacementTarget.
        /// </summary>
        private static void OnDropDownMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaImageDropDownButton lorraniaImageDropDownButton = d as LorraniaImageDropDownButton; 
            LorraniaContextMenu DropDownMenu = e.NewValue as LorraniaContextMenu;
        
            if (lorraniaImageDropDownButton != null && DropDownMenu != null)
            {
                DropDownMenu.PlacementTarget = lorraniaImageDropDownButton;
                DropDownMenu.Placement = PlacementMode.Bottom;
            }
        }
        #endregion

        /// <summary>
        /// Осуществляется непосредственная обработка события PreviewMouseDown кнопки
        /// </summary>
        /// <param name="e"> 
        /// Параметр события</param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {        
            // Stays null unless the press landed on a toggle's decorator or image.
            LorraniaToggleButton lorraniaToggleButton = null;

            // Если событие произошло на украшении (Decorator) элемента LorraniaImageDropDownButton
            if (e.OriginalSource is Decorator)
            {
                Decorator decorator = e.OriginalSource as Decorator;
                // Если шаблонный родитель украшения (decorator) - кнопка LorraniaToggleButton
                if (decorator.TemplatedParent != null && decorator.TemplatedParent.GetType() == typeof(LorraniaToggleButton))
                {
                    // Приравниваем указатель на кнопку к шаблонному родителю украшения
                    lorraniaToggleButton = decorator.TemplatedParent as LorraniaToggleButton;
                }
            }
            // Если событие произошло на дочернем элементе 
            // кнопки LorraniaToggleButton - изображении LorraniaImage
            else if (e.OriginalSource.GetType() == typeof(LorraniaImage))
            {
                LorraniaImage lorraniaImage = e.OriginalSource as LorraniaImage;
                // Parent is the logical parent, so an image nested deeper inside the toggle does
                // not match.
                if (lorraniaImage.Parent != null && lorraniaImage.Parent.GetType() == typeof(LorraniaToggleButton))
                {
                    // Приравниваем указатель на кнопку к родителю изображения
                    lorraniaToggleButton = lorraniaImage.Parent as LorraniaToggleButton;
                }
            }

            // Если указатель на кнопку не нулевой
            if (lorraniaToggleButton != null)
            {
                // The base handler is skipped, and marking the event handled keeps ordinary
                // handlers from running for this press.
                lorraniaToggleButton.IsChecked = true;
                e.Handled = true;
            }
            else base.OnPreviewMouseDown(e);
        }
    }
}
