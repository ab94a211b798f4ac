/*
 * Shows and edits quantity cells in a LorraniaDataGrid, with a LorraniaQuantityTextBox in both
 * display and edit mode. GenerateElement builds the display box, and GenerateEditingElement builds
 * the edit box and attaches any ValueChanged and LostFocus handlers. PrepareCellForEdit stores the
 * starting Value in _originalValue and places the caret. CommitCellEdit compares against
 * _originalValue, pushes the value to the source, checks validation and raises CellValueChanged on
 * the owning grid. Because _originalValue is shared, PrepareCellForEdit must run before
 * CommitCellEdit for the same cell.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaDataGridQuantityColumn : LorraniaDataGridBoundColumn
    {
        public static readonly RoutedEvent LostFocusEvent = EventManager.RegisterRoutedEvent("LostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LorraniaDataGridQuantityColumn));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(LorraniaDataGridQuantityColumn));

        public event RoutedEventHandler LostFocus;

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        /// <summary>
        /// Holds the Value read in PrepareCellForEdit. It is overwritten each time any cell of this
        /// column starts editing, so it always reflects the most recent edit.
        /// </summary>
        private object _originalValue;

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaQuantityTextBox textBox = new LorraniaQuantityTextBox();
            
            textBox.Style = GetEditingElementStyle();
            // Enter moves focus to the next control instead of being left to the text box.
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;

            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            // With no Binding, any binding left on the reused box is removed so the cell has no
            // source at all.
            if (Binding != null)
                textBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDecimalTextBox.ValueProperty);


            // Handlers are attached only if they have subscribers when the editing element is
            // created.
            if (ValueChanged != null)
                textBox.AddHandler(LorraniaDecimalTextBox.ValueChangedEvent, ValueChanged);


            if (LostFocus != null)
                textBox.AddHandler(UIElement.LostFocusEvent, LostFocus);

            return textBox;
        }

        /// <summary>
        /// Falls back to an empty style that targets LorraniaQuantityTextBox. Whichever style is
        /// chosen is sealed before use, and this also freezes the column's own EditingElementStyle
        /// object.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style style = EditingElementStyle;

            if (style == null)
                style = new Style(typeof(LorraniaQuantityTextBox));

            style.Seal();
            return style;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The cell's enabled state is copied from the column every time a display element is
            // generated.
            cell.IsEnabled = IsEnabled;

            LorraniaQuantityTextBox textBox = new LorraniaQuantityTextBox();

            textBox.Style = GetElementStyle();
            // Outside ReadOnly mode the display element is still an editable text box.
            textBox.IsReadOnly = (ColumnMode == Lorrania.Controls.ColumnMode.ReadOnly);
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;

            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
                textBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDecimalTextBox.ValueProperty);

            return textBox;
        }

        private Style GetElementStyle()
        {
            Style style = ElementStyle;

            if (style == null)
                style = new Style(typeof(LorraniaQuantityTextBox));

            style.Seal();
            return style;
        }

        /// <summary>
        /// The returned Text from before the edit is what the DataGrid hands back to CancelCellEdit
        /// if the edit is cancelled.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;

            LorraniaQuantityTextBox quantityTextBox = editingElement as LorraniaQuantityTextBox;
            if (quantityTextBox != null)
            {
                quantityTextBox.Focus();

                _originalValue = quantityTextBox.Value;

                string valueString = quantityTextBox.Text;

                // When editing starts by typing, the typed text replaces the old text. For
                // example, typing "5" over "12.00" leaves "5" with the caret at index 1.
                TextCompositionEventArgs textEditingEventArgs = editingEventArgs as TextCompositionEventArgs;
                if (textEditingEventArgs != null)
                {
                    string keyPressed = textEditingEventArgs.Text;
                    quantityTextBox.Text = keyPressed;
                    quantityTextBox.Select(keyPressed.Length, 0);        // Place caret after staring character.
                }
                else
                {
                    // When editing starts with a mouse click, the caret goes under the pointer.
                    // For F2, programmatic starts, or a click that misses every character, the
                    // whole text is selected.
                    MouseButtonEventArgs startingMouseState = editingEventArgs as MouseButtonEventArgs;
                    if (startingMouseState == null || !PlaceCaretOnTextBox(quantityTextBox, Mouse.GetPosition(quantityTextBox)))
                    {
                        quantityTextBox.SelectAll();
                    }
                }
                originalValue = valueString;
            }

            return originalValue;
        }

        /// <summary>
        /// GetCharacterIndexFromPoint with snapToText false returns -1 when the point is not over a
        /// character. In that case the method returns false and leaves the selection unchanged.
        /// </summary>
        private bool PlaceCaretOnTextBox(LorraniaQuantityTextBox textBox, Point position)
        {
            bool selected = false;

            int characterIndex = textBox.GetCharacterIndexFromPoint(position, false);
            if (characterIndex >= 0)
            {
                textBox.Select(characterIndex, 0);
                selected = true;
            }
            return selected;
        }

        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool commitEdit = true;
            LorraniaQuantityTextBox quantityTextBox = editingElement as LorraniaQuantityTextBox;

            if (quantityTextBox != null)
            {
                // UpdateValue runs first, then UpdateSource, so any validation error raised
                // while writing to the source is already set when GetHasError is read.
                quantityTextBox.UpdateValue();
                object Value = quantityTextBox.Value;
                
                // When Value still equals the one captured at edit start, or both are null, the
                // commit steps are skipped and the method returns true.
                if (!object.Equals(Value, _originalValue))
                {
                    BindingExpression quantityBinding = quantityTextBox.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);

                    if (quantityBinding != null)
                    {
                        quantityBinding.UpdateSource();
                        
                    }

                    // Returning false makes the DataGrid keep the cell in edit mode.
                    commitEdit = !Validation.GetHasError(quantityTextBox);

                    if (commitEdit)
                    {
                        // The owner must be a LorraniaDataGrid, because the result of the as cast
                        // is used without a null check.
                        LorraniaDataGrid grid = this.DataGridOwner as LorraniaDataGrid;
                        grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }

            return commitEdit;
        }

    }
}
