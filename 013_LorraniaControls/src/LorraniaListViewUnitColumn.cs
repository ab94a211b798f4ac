/*
 * Builds the cell element for a list view column that shows a unit value, choosing the element by
 * ColumnMode at the moment the element is generated. Editable mode yields a LorraniaUnitTextBox
 * bound through the column's Binding to its Value, aligned by TextAlignment, with any ValueChanged
 * subscribers attached. Read-only mode yields a LorraniaUnitContentControl whose content is the
 * bound value and whose horizontal alignment comes from GetHorizontalAlignment applied to
 * TextAlignment.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    /// <summary>
    /// A column in a <see cref="LorraniaListView"/>.
    /// </summary>
    public class LorraniaListViewUnitColumn : LorraniaListViewEditableColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LorraniaListViewUnitColumn"/> class.
        /// </summary>
        public LorraniaListViewUnitColumn()
        {
        }

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaListViewUnitColumn));

        /// <summary>
        /// The delegate as it stands when GenerateElement runs is copied into the factory as a
        /// handler for LorraniaUnitTextBox.ValueChangedEvent. Only subscribers added before the
        /// element is generated reach the text boxes.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        /// <summary>
        /// Generates the element.
        /// </summary>
        /// <returns></returns>
        protected override FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory element = null;

            if (ColumnMode == ColumnMode.Editable)
            {
                element = new FrameworkElementFactory(typeof(LorraniaUnitTextBox));
                element.SetBinding(LorraniaUnitTextBox.ValueProperty, Binding);
                element.SetValue(TextBox.TextAlignmentProperty, TextAlignment);

                // With no subscribers the delegate is null, so no handler is attached.
                if (ValueChanged != null)
                {
                    element.AddHandler(LorraniaUnitTextBox.ValueChangedEvent, ValueChanged);
                }

                element.SetValue(Control.BorderBrushProperty, new Binding("./@BorderBrush"));
                element.SetValue(Control.BorderThicknessProperty, new Binding("./@BorderThickness"));
            }
            else
            {
                // Read-only cells get a display control rather than a text box, so they take no
                // keyboard input.
                element = new FrameworkElementFactory(typeof(LorraniaUnitContentControl));

                element.SetBinding(ContentControl.ContentProperty, this.Binding);
                element.SetValue(System.Windows.FrameworkElement.HorizontalAlignmentProperty, GetHorizontalAlignment(this.TextAlignment));

            }

            return element;
        }
    }
}
