/*
 * Supplies the cell element for a list-view quantity column by building a FrameworkElementFactory
 * rather than a live control. In Editable mode the factory makes a LorraniaQuantityTextBox whose
 * Value follows the column's Binding. Otherwise it makes a LorraniaQuantityContentControl that
 * only shows the bound content. Every setting is captured in the factory when it is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListViewQuantityColumn : LorraniaListViewEditableColumn
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaListViewQuantityColumn));

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;
        
        protected override FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory factory = null;
            if (this.ColumnMode == Lorrania.Controls.ColumnMode.Editable)
            {
                factory = new FrameworkElementFactory(typeof(LorraniaQuantityTextBox));

                factory.SetBinding(LorraniaDecimalTextBox.ValueProperty, Binding);
                factory.SetValue(TextBox.TextAlignmentProperty, TextAlignment);

                // The ValueChanged handler is copied into the factory only if it has subscribers
                // at the moment the factory is built, so subscribing later does not reach text
                // boxes made from an earlier factory.
                if (ValueChanged != null)
                    factory.AddHandler(LorraniaDecimalTextBox.ValueChangedEvent, ValueChanged);

                factory.SetValue(Control.BorderBrushProperty, new Binding("./@BorderBrush"));
                factory.SetValue(Control.BorderThicknessProperty, new Binding("./@BorderThickness"));
            }
            else
            {
                factory = new FrameworkElementFactory(typeof(LorraniaQuantityContentControl));
                factory.SetBinding(LorraniaQuantityContentControl.ContentProperty, Binding);
                // Read-only cells have no text alignment of their own, so the column's
                // TextAlignment is turned into a horizontal alignment for the whole content
                // control.
                factory.SetValue(LorraniaQuantityContentControl.HorizontalAlignmentProperty, GetHorizontalAlignment(TextAlignment));
            }
            
            return factory;
        }
        
    }
}
