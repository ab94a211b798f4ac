/*
 * Time-valued list view column that builds each row's cell as a FrameworkElementFactory. In
 * Editable mode a cell becomes a LorraniaTimeTextBox whose Value is bound through the column's
 * Binding, and the column's ValueChanged handlers are attached to it. In any other mode a cell
 * becomes a LorraniaTimeContentControl whose Content shows the bound value, aligned from
 * TextAlignment. ColumnMode, Binding and TextAlignment are inherited from the base column.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaListViewTimeColumn : LorraniaListViewEditableColumn
    {
        #region ValueChanged

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaListViewTimeColumn));
        /// <summary>
        /// A plain CLR event, kept apart from ValueChangedEvent above; its current delegate is what
        /// gets attached to the generated text boxes.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        #endregion

        public LorraniaListViewTimeColumn() : base() { }

        protected override System.Windows.FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory feft = null;
            if (ColumnMode == Lorrania.Controls.ColumnMode.Editable)
            {
                feft = new FrameworkElementFactory(typeof(LorraniaTimeTextBox));
                feft.SetBinding(LorraniaTimeTextBox.ValueProperty, Binding);

                // Handlers are copied when GenerateElement runs, so subscribing afterwards does
                // not reach templates already built. With no subscribers, nothing is attached.
                if (this.ValueChanged != null)
                {
                    feft.AddHandler(LorraniaTimeTextBox.ValueChangedEvent, this.ValueChanged);
                }

                feft.SetValue(Control.BorderBrushProperty, new Binding("./@BorderBrush"));
                feft.SetValue(Control.BorderThicknessProperty, new Binding("./@BorderThickness"));
            }
            else
            {
                feft = new FrameworkElementFactory(typeof(LorraniaTimeContentControl));
                feft.SetBinding(ContentControl.ContentProperty, Binding);
                feft.SetValue(FrameworkElement.HorizontalAlignmentProperty, GetHorizontalAlignment(this.TextAlignment));
            }
            return feft;
        }
    }
}
