/*
 * Provides a DataGrid column that shows and edits values in a LorraniaDateTimePicker. The grid
 * builds a display picker through GenerateElement and an editing picker through
 * GenerateEditingElement, both bound to the same Binding. PrepareCellForEdit records the starting
 * value in _originalValue, and CommitCellEdit uses it to decide whether to write back and raise
 * CellValueChangedEvent on the owning LorraniaDataGrid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaDataGridDateTimePickerColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// Holds the starting value of the current edit; it is set in PrepareCellForEdit and read
        /// in CommitCellEdit.
        /// </summary>
        object _originalValue;

        public LorraniaDataGridDateTimePickerColumn()
        {

        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, Object dataItem)
        {
            LorraniaDateTimePicker picker = new LorraniaDateTimePicker();
            picker.Style = GetEditingElementStyle();
            picker.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            picker.HorizontalAlignment = HorizontalAlignment.Stretch;
            picker.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
            {
                BindingOperations.SetBinding(picker, LorraniaDateTimePicker.ValueProperty, Binding);
            }
            else
            {
                BindingOperations.ClearBinding(picker, LorraniaDateTimePicker.ValueProperty);
            }

            return picker;
        }

        /// <summary>
        /// Uses EditingElementStyle, or an empty LorraniaDateTimePicker style when none is set, and
        /// seals it so it cannot change once applied.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style editingStyle = EditingElementStyle;

            if (editingStyle == null)
            {
                editingStyle = new Style(typeof(LorraniaDateTimePicker));
            }

            editingStyle.Seal();
            return editingStyle;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, Object dataItem)
        {
            cell.IsEnabled = IsEnabled;

            LorraniaDateTimePicker picker = new LorraniaDateTimePicker();
            picker.Style = GetElementStyle();
            // The display picker is read-only only when ColumnMode is ReadOnly.
            picker.IsReadOnly = (this.ColumnMode == ColumnMode.ReadOnly);
            picker.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            picker.HorizontalAlignment = HorizontalAlignment.Stretch;
            picker.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
            {
                BindingOperations.SetBinding(picker, LorraniaDateTimePicker.ValueProperty, Binding);
            }
            else
            {
                BindingOperations.ClearBinding(picker, LorraniaDateTimePicker.ValueProperty);
            }

            return picker;
        }

        private Style GetElementStyle()
        {
            Style displayStyle = ElementStyle;

            if (displayStyle == null)
            {
                displayStyle = new Style(typeof(LorraniaDateTimePicker));
            }

            displayStyle.Seal();
            return displayStyle;
        }

        /// <summary>
        /// The value handed back for the edit is the picker's value itself; there is no caret or
        /// typed-text handling here.
        /// </summary>
        protected override Object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            Object value = null;

            LorraniaDateTimePicker picker = editingElement as LorraniaDateTimePicker;

            if (picker != null)
            {
                picker.Focus();
                _originalValue = picker.Value;
                value = _originalValue;
            }

            return value;
        }

        protected override Boolean CommitCellEdit(FrameworkElement editingElement)
        {
            Boolean result = true;

            LorraniaDateTimePicker picker = editingElement as LorraniaDateTimePicker;

            if (picker != null)
            {
                Object value = picker.Value;

                // Equal values, or two nulls, count as unchanged, and the commit succeeds without
                // touching the source.
                if (!Object.Equals(value, _originalValue))
                {
                    BindingExpression expression = picker.GetBindingExpression(LorraniaDateTimePicker.ValueProperty);
                    if (expression != null)
                    {
                        // Writes the picker's value to the source; a null expression means the
                        // column had no Binding.
                        expression.UpdateSource();
                    }

                    // A validation error fails the commit, which leaves the cell in edit mode and
                    // suppresses CellValueChangedEvent.
                    result = !Validation.GetHasError(picker);

                    if (result)
                    {
                        // The owning grid must be a LorraniaDataGrid for the event to be raised.
                        LorraniaDataGrid grid = DataGridOwner as LorraniaDataGrid;
                        grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }

            return result;
        }
    }
}
