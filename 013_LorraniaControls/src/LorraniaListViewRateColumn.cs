/*
 * Defines a ListView column for rate values. The shown cell depends on ColumnMode: an editable
 * column builds a LorraniaRateTextBox bound to the column's Binding, and any other mode builds a
 * read-only LorraniaRateContentControl. Any ValueChanged handlers present when the cell template
 * is generated are attached to each editable text box.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using CysaVio;

namespace Lorrania.Controls
{
    public class LorraniaListViewRateColumn : LorraniaListViewEditableColumn
    {
        #region Constructors

        public LorraniaListViewRateColumn()
        {
        }
        #endregion

        #region Events

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Object>), typeof(LorraniaListViewRateColumn));

        public event RoutedPropertyChangedEventHandler<Object> ValueChanged;
        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds the element factory that the base column uses as the cell template, so each of
        /// these settings applies to every row.
        /// </summary>
        protected override FrameworkElementFactory GenerateElement()
        {
            FrameworkElementFactory faceItemTemplate = null;

            if (ColumnMode == Lorrania.Controls.ColumnMode.Editable)
            {
                faceItemTemplate = new FrameworkElementFactory(typeof(LorraniaRateTextBox));
                faceItemTemplate.SetBinding(LorraniaRateTextBox.ValueProperty, Binding);
                faceItemTemplate.SetValue(LorraniaRateTextBox.TextAlignmentProperty, TextAlignment);

                // Handlers are read when the template is built; a handler subscribed after
                // generation is not attached to cells that already have a template.
                if (ValueChanged != null)
                {
                    faceItemTemplate.AddHandler(LorraniaRateTextBox.ValueChangedEvent, ValueChanged);
                }

                // Border brush and thickness are given as bindings with these paths instead of
                // fixed values.
                faceItemTemplate.SetValue(LorraniaRateTextBox.BorderBrushProperty, new Binding("./@BorderBrush"));
                faceItemTemplate.SetValue(LorraniaRateTextBox.BorderThicknessProperty, new Binding("./@BorderThickness"));
            }
            else
            {
                // In non-editable modes the bound value is shown as content, and its horizontal
                // alignment comes from the column's TextAlignment through GetHorizontalAlignment.
                faceItemTemplate = new FrameworkElementFactory(typeof(LorraniaRateContentControl));
                faceItemTemplate.SetBinding(LorraniaRateContentControl.ContentProperty, Binding);
                faceItemTemplate.SetValue(LorraniaRateContentControl.HorizontalAlignmentProperty, GetHorizontalAlignment(TextAlignment));
            }
            return faceItemTemplate;
        }
        #endregion
    }
}
