/*
 * A DataGrid column that shows and edits a bound value in LorraniaPercentTextBox cells. The
 * display element and the editing element both attach the column's Binding to
 * LorraniaDecimalTextBox.ValueProperty. PrepareCellForEdit focuses the editor, records its Value,
 * and either seeds the text from the keystroke that opened the edit or places the caret under the
 * mouse. CommitCellEdit compares against the recorded Value, pushes the new value to the source,
 * and raises the grid's CellValueChangedEvent when validation passes. The shared _originalValue
 * means a commit relies on PrepareCellForEdit having run for the same cell.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;


namespace Lorrania.Controls
{
    public class LorraniaDataGridPercentColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// One field per column, not per row. It is written in PrepareCellForEdit and read in
        /// CommitCellEdit.
        /// </summary>
        private object _originalValue;

        public LorraniaDataGridPercentColumn()
        {
        }
        
        override protected FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaPercentTextBox textBox = new LorraniaPercentTextBox();
            textBox.Style = GetEditingElementStyle();
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            // With no Binding, any earlier binding on ValueProperty is removed, so the box is not
            // tied to any source.
            if (Binding != null)
                BindingOperations.SetBinding(textBox, LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDecimalTextBox.ValueProperty);
            return textBox;
        }

        /// <summary>
        /// Falls back to a new empty style that targets the percent box. Seal makes the style
        /// immutable, so a later change to the column's EditingElementStyle object throws.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style elementStyle = this.EditingElementStyle;
            if (elementStyle == null)
            {
                elementStyle = new Style(typeof(LorraniaPercentTextBox));
            }
            elementStyle.Seal();
            return elementStyle;
        }
        override protected FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The cell's enabled state follows the column's IsEnabled every time a display element
            // is built.
            cell.IsEnabled = IsEnabled;
            LorraniaPercentTextBox textBox = new LorraniaPercentTextBox();
            textBox.Style = GetElementStyle();
            // The display box is read-only only in ReadOnly mode. In any other mode it accepts
            // input without entering cell edit.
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
                elementStyle = new Style(typeof(LorraniaPercentTextBox));
            }
            elementStyle.Seal();
            return elementStyle;
        }
        /// <summary>
        /// Returns the text as it was before editing. The grid hands this object back when the edit
        /// is cancelled.
        /// </summary>
        override protected object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;
            LorraniaPercentTextBox textBox = editingElement as LorraniaPercentTextBox;
            if ((textBox != null))
            {
                textBox.Focus();
                _originalValue = textBox.Value;
                string valueBeforeEdit = textBox.Text;
                TextCompositionEventArgs textArgs = editingEventArgs as TextCompositionEventArgs;
                // When the edit was opened by typing, the typed text replaces the content and the
                // caret goes after it. For example, typing "5" leaves "5" with the caret at index
                // 1.
                if ((textArgs != null))
                {
                    string str = textArgs.Text;
                    textBox.Text = str;
                    textBox.Select(str.Length, 0);
                }
                else
                {
                    MouseButtonEventArgs mouseArgs = editingEventArgs as MouseButtonEventArgs;
                    // A mouse-started edit puts the caret under the pointer. Other starts, such as
                    // F2, or a click not over a character, select all the text.
                    if ((mouseArgs == null || !PlaceCaretOnTextBox(textBox, Mouse.GetPosition(textBox))))
                    {
                        textBox.SelectAll();
                    }
                }
                originalValue = valueBeforeEdit;
            }
            return originalValue;
        }
        private bool PlaceCaretOnTextBox(LorraniaPercentTextBox textBox, Point position)
        {
            bool result = false;
            // Passing false for snapToText makes the call return -1 when the point is not over a
            // character.
            int index = textBox.GetCharacterIndexFromPoint(position, false);
            if ((index >= 0))
            {
                textBox.Select(index, 0);
                result = true;
            }
            return result;
        }

        override protected bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool result = true;
            LorraniaPercentTextBox textBox = editingElement as LorraniaPercentTextBox;
            if ((null != textBox))
            {
                // The box's UpdateValue runs first. The binding expression then explicitly
                // writes Value to the source.
                textBox.UpdateValue();
                object valueAfterEdit = textBox.Value;
                // The update path runs whenever Value differs from the one recorded in
                // PrepareCellForEdit; if it is equal, the commit succeeds without touching the source.
                if (!object.Equals(valueAfterEdit, _originalValue))
                {
                    BindingExpression binding =
                        textBox.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);
                    if ((binding != null))
                    {
                        binding.UpdateSource();
                    }
                    // Validation errors raised by UpdateSource make this return false, and a false
                    // result makes the grid keep the cell in edit mode.
                    result = !Validation.GetHasError(textBox);
                    if (result)
                    {
                        LorraniaDataGrid grid = DataGridOwner as LorraniaDataGrid;
                        // The event is raised on the owning grid, with this column as its source.
                        grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }                                                            
                }
            }            
            return result;
        }
    }
}
