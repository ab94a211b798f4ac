/*
 * List view column that generates a LorraniaIntegerQuantityTextBox for editable cells and a
 * LorraniaIntegerQuantityContentControl for read-only ones, both bound to the column's Binding.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaListViewIntegerQuantityColumn : LorraniaListViewEditableColumn
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
        "ValueChanged",
        RoutingStrategy.Bubble,
        typeof(RoutedPropertyChangedEventHandler<object>),
        typeof(LorraniaListViewIntegerQuantityColumn));

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;



        /// <summary>
        /// Editable mode gets the text box with its Value bound; any other ColumnMode gets the
        /// content control.
        /// </summary>
        protected override FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory element = null;

            if (ColumnMode == ColumnMode.Editable)
            {
                element = new FrameworkElementFactory(typeof(LorraniaIntegerQuantityTextBox));

                element.SetBinding(LorraniaIntegerTextBox.ValueProperty, Binding);

                // The editor aligns its text inside the box, while the read-only branch converts
                // TextAlignment into a horizontal alignment of the whole element.
                element.SetValue(TextBox.TextAlignmentProperty, TextAlignment);

                // Only handlers subscribed to ValueChanged when this runs are attached to the
                // factory; later subscriptions do not reach elements built from it.
                if (ValueChanged != null) element.AddHandler(LorraniaIntegerTextBox.ValueChangedEvent, ValueChanged);
                
                element.SetValue(Control.BorderBrushProperty, new System.Windows.Data.Binding("./@BorderBrush"));
                element.SetValue(Control.BorderThicknessProperty, new System.Windows.Data.Binding("./@BorderThickness"));
            }
            else
            {
                element = new FrameworkElementFactory(typeof(LorraniaIntegerQuantityContentControl));
                element.SetBinding(ContentControl.ContentProperty, Binding);
                element.SetValue(FrameworkElement.HorizontalAlignmentProperty, GetHorizontalAlignment(TextAlignment));
            }

            return element;
        }
    }
}
