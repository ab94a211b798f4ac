/*
 * A DataGrid column that shows and edits a bound decimal in LorraniaCommonDecimalTextBox cells.
 * Both elements bind the column's Binding to LorraniaDecimalTextBox.ValueProperty.
 * PrepareCellForEdit stores the editor's Value in _originalValue and sets up the caret or the
 * typed text. CommitCellEdit writes a changed Value to the source and, when validation passes,
 * raises the owning grid's CellValueChangedEvent. The stored value is the only state shared
 * between starting an edit and committing it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;


namespace Lorrania.Controls
{
    public class LorraniaDataGridCommonDecimalColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// A single field shared by all rows of the column. It holds the Value captured when the
        /// current edit began.
        /// </summary>
        private object _originalValue;

        public LorraniaDataGridCommonDecimalColumn()
        {
        }
        
        override protected FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaCommonDecimalTextBox textBox = new LorraniaCommonDecimalTextBox();
            textBox.Style = GetEditingElementStyle();
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            // Without a Binding, the editor's ValueProperty binding is cleared, so it has no
            // source to read or write.
            if (Binding != null)
                BindingOperations.SetBinding(textBox, LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDecimalTextBox.ValueProperty);
            return textBox;
        }

        /// <summary>
        /// Uses EditingElementStyle when it is set, otherwise an empty style for
        /// LorraniaCommonDecimalTextBox. Sealing freezes the style, so changing that style instance
        /// later throws.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style elementStyle = this.EditingElementStyle;
            if (elementStyle == null)
            {
                elementStyle = new Style(typeof(LorraniaCommonDecimalTextBox));
            }
            elementStyle.Seal();
            return elementStyle;
        }
        override protected FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // Copies the column's IsEnabled onto the cell each time the display element is
            // generated.
            cell.IsEnabled = IsEnabled;
            LorraniaCommonDecimalTextBox textBox = new LorraniaCommonDecimalTextBox();
            textBox.Style = GetElementStyle();
            // The non-editing box is read-only only when ColumnMode is ReadOnly.
            textBox.IsReadOnly = this.ColumnMode == ColumnMode.ReadOnly;
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
                BindingOperations.SetBinding(textBox, LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDecimalTextBox.ValueProperty);
            return textBox;
        }

        private Style GetElementStyle()
        {
            Style elementStyle = this.ElementStyle;
            if (elementStyle == null)
            {
                elementStyle = new Style(typeof(LorraniaCommonDecimalTextBox));
            }
            elementStyle.Seal();
            return elementStyle;
        }
        /// <summary>
        /// Focuses the editor and records its Value for CommitCellEdit. It returns the pre-edit
        /// Text, which the grid passes back on cancel.
        /// </summary>
        override protected object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;
            LorraniaCommonDecimalTextBox textBox = editingElement as LorraniaCommonDecimalTextBox;
            if ((textBox != null))
            {
                textBox.Focus();
                _originalValue = textBox.Value;
                string valueBeforeEdit = textBox.Text;
                TextCompositionEventArgs textArgs = editingEventArgs as TextCompositionEventArgs;
                // A typed start replaces the text with the typed characters, with the caret at the
                // end. For example, "-" gives "-" with the caret at 1.
                if ((textArgs != null))
                {
                    string str = textArgs.Text;
                    textBox.Text = str;
                    textBox.Select(str.Length, 0);
                }
                else
                {
                    MouseButtonEventArgs mouseArgs = editingEventArgs as MouseButtonEventArgs;
                    // A click over a character places the caret there. Any other start selects the
                    // whole text.
                    if ((mouseArgs == null || !PlaceCaretOnTextBox(textBox, Mouse.GetPosition(textBox))))
                    {
                        textBox.SelectAll();
                    }
                }
                originalValue = valueBeforeEdit;
            }
            return originalValue;
        }
        private bool PlaceCaretOnTextBox(LorraniaCommonDecimalTextBox  textBox, Point position)
        {
            bool result = false;
            // Returns -1 when the point is outside every character, because snapToText is false.
            int index = textBox.GetCharacterIndexFromPoint(position, false);
            if ((index >= 0))
            {
                textBox.Select(index, 0);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns true without writing anything when Value equals the one at the start of the
        /// edit.
        /// </summary>
        override protected bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool result = true;
            LorraniaCommonDecimalTextBox textBox = editingElement as LorraniaCommonDecimalTextBox;
            if ((null != textBox))
            {
                // The box's UpdateValue runs before the comparison and the explicit UpdateSource
                // on the Value binding.
                textBox.UpdateValue();
                object valueAfterEdit = textBox.Value;
                if (!object.Equals(valueAfterEdit, _originalValue))
                {
                    BindingExpression binding =
                        textBox.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);
                    if ((binding != null))
                    {
                        binding.UpdateSource();
                    }
                    // Any validation error left on the box after the update makes the commit fail,
                    // so the cell stays in edit mode.
                    result = !Validation.GetHasError(textBox);
                    if (result)
                    {
                        // Notifies listeners on the owning grid that a cell value changed, with
                        // this column as the event source.
                        LorraniaDataGrid grid = DataGridOwner as LorraniaDataGrid;
                        grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }
            return result;
        }
    }
}
