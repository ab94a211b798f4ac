/*
 * List view column that generates a LorraniaDateTimePicker for editable cells and a
 * LorraniaDateTimeContentControl for read-only ones, both bound to the column's Binding.
 */
namespace Lorrania.Controls
{
	using System.Windows;
	using System.Windows.Controls;

    using DevComponents.WpfDock;

    public class LorraniaListViewDateTimeColumn : LorraniaListViewEditableColumn
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
        "ValueChanged", 
        RoutingStrategy.Bubble, 
        typeof(RoutedPropertyChangedEventHandler<object>), 
        typeof(LorraniaListViewDateTimeColumn));
    
        public event RoutedPropertyChangedEventHandler<object> ValueChanged;



        /// <summary>
        /// Editable mode gets the picker, with border brush and thickness values set on it; any
        /// other ColumnMode gets the content control, aligned by converting TextAlignment.
        /// </summary>
        protected override FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory element = null;

            if (ColumnMode == ColumnMode.Editable)
            {
                element = new FrameworkElementFactory(typeof(LorraniaDateTimePicker));

                element.SetBinding(LorraniaDateTimePicker.ValueProperty, Binding);

                // Only handlers subscribed to ValueChanged when this runs are attached to the
                // factory; later subscriptions do not reach elements built from it.
                if (ValueChanged != null) element.AddHandler(LorraniaDateTimePicker.ValueChangedEvent, ValueChanged);

                element.SetValue(Control.BorderBrushProperty, new System.Windows.Data.Binding("./@BorderBrush"));
                element.SetValue(Control.BorderThicknessProperty, new System.Windows.Data.Binding("./@BorderThickness"));
            }
            else
            {
                element = new FrameworkElementFactory(typeof(LorraniaDateTimeContentControl));
                element.SetBinding(ContentControl.ContentProperty, Binding);
                element.SetValue(FrameworkElement.HorizontalAlignmentProperty, GetHorizontalAlignment(TextAlignment));
            }

             return element;
        }
    }
}
