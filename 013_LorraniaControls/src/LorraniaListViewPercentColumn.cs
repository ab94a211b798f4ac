/*
 * Supplies the cell template for a list view percent column and picks the control by ColumnMode:
 * an editable percent text box bound to the column's Binding, or a read-only percent content
 * control aligned from TextAlignment. The returned factory builds one element per row, so every
 * row shares the settings fixed here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListViewPercentColumn : LorraniaListViewEditableColumn
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaListViewPercentColumn));
        public event RoutedPropertyChangedEventHandler<Object> ValueChanged;

        public LorraniaListViewPercentColumn()
        {
           
        }

        protected override System.Windows.FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory myElementFactory = null;

            if (this.ColumnMode == ColumnMode.Editable)
            {
                myElementFactory = new FrameworkElementFactory(typeof(LorraniaPercentTextBox));
                myElementFactory.SetBinding(LorraniaDecimalTextBox.ValueProperty, Binding);
                myElementFactory.SetValue(TextBox.TextAlignmentProperty, TextAlignment);
      
                // The handler is copied into the factory only if ValueChanged already has
                // subscribers when GenerateElement runs. Subscribing afterwards does not reach
                // elements built from this factory.
                if (ValueChanged != null) myElementFactory.AddHandler(LorraniaDecimalTextBox.ValueChangedEvent, ValueChanged);
                    
                // BorderThickness
                myElementFactory.SetValue(TextBox.BorderBrushProperty, new Binding("./@BorderBrush"));
                myElementFactory.SetValue(TextBox.BorderThicknessProperty, new Binding("./@BorderThickness"));
            }
            else
            {
                myElementFactory = new FrameworkElementFactory(typeof(LorraniaPercentContentControl));
                myElementFactory.SetBinding(LorraniaPercentContentControl.ContentProperty, Binding);
                myElementFactory.SetValue(LorraniaPercentContentControl.HorizontalAlignmentProperty, GetHorizontalAlignment (TextAlignment));
            }

            return myElementFactory;
        }
    }
}
