/*
 * DataGrid column for decimal values that uses a LorraniaDecimalTextBox for both display and
 * editing, passing the column's FormatString to each box and binding its Value to the column's
 * Binding. The DataGrid calls GenerateEditingElement, then PrepareCellForEdit, which records the
 * box's Value in _originalValue and sets the caret or selection. It then calls CommitCellEdit,
 * which pushes a changed value to the source and raises CellValueChangedEvent on the owning
 * LorraniaDataGrid. That owner is required.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorrania.Controls
{
    public class LorraniaDataGridDecimalColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// Shared between PrepareCellForEdit, which writes it, and CommitCellEdit, which reads it;
        /// it only reflects the cell last prepared for edit.
        /// </summary>
        private object _originalValue = null;

        public LorraniaDataGridDecimalColumn() : base() { }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaDecimalTextBox ctl = new LorraniaDecimalTextBox();
            // FormatString is copied onto both the editing and the display box, so one setting
            // governs how the value is shown in both modes.
            ctl.FormatString = this.FormatString;
            ctl.Style = this.GetEditingElementStyle();
            ctl.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            ctl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            ctl.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            if (this.Binding != null)
            {
                BindingOperations.SetBinding(ctl, LorraniaDecimalTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(ctl, LorraniaDecimalTextBox.ValueProperty);
            }

            return ctl;
        }

        private Style GetEditingElementStyle()
        {
            Style style = this.EditingElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaDecimalTextBox));
            }
            // Sealing freezes the style, whether it is the caller's EditingElementStyle or the
            // default one built here.
            style.Seal();
            return style;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = IsEnabled;

            LorraniaDecimalTextBox ctl = new LorraniaDecimalTextBox();
            ctl.FormatString = this.FormatString;
            ctl.Style = this.GetElementStyle();
            // The display box is read-only only in ReadOnly column mode.
            ctl.IsReadOnly = (this.ColumnMode == Lorrania.Controls.ColumnMode.ReadOnly);
            ctl.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            ctl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            ctl.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            if (this.Binding != null)
            {
                BindingOperations.SetBinding(ctl, LorraniaDecimalTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(ctl, LorraniaDecimalTextBox.ValueProperty);
            }

            return ctl;
        }

        private Style GetElementStyle()
        {
            Style style = this.ElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaDecimalTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// Returns the text before editing; the DataGrid hands it back to CancelCellEdit as the
        /// unedited value.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object retVal = null;
            LorraniaDecimalTextBox tb = editingElement as LorraniaDecimalTextBox;
            if (tb != null)
            {
                tb.Focus();
                this._originalValue = tb.Value;
                string str = tb.Text;
                TextCompositionEventArgs editArgs = editingEventArgs as TextCompositionEventArgs;
                // Editing begun by a keystroke replaces the text with what was typed and leaves
                // the caret at its end, e.g. typing 5 gives Text "5" with the caret at 1.
                if (editArgs != null)
                {
                    string newText = editArgs.Text;
                    tb.Text = newText;
                    tb.Select(newText.Length, 0);
                }
                else
                {
                    MouseButtonEventArgs args2 = editingEventArgs as MouseButtonEventArgs;
                    // On a click the caret goes to the character under the mouse; if there is no
                    // such character, or editing began another way, the whole text is selected.
                    if ((args2 == null) || !this.PlaceCaretOnTextBox(tb, Mouse.GetPosition(tb)))
                    {
                        tb.SelectAll();
                    }
                }
                retVal = str;
            }
            return retVal;
        }

        private bool PlaceCaretOnTextBox(LorraniaDecimalTextBox textBox, Point position)
        {
            bool flag = false;
            // GetCharacterIndexFromPoint with snapToText false returns -1 off the text, and the
            // method then reports false.
            int charIndex = textBox.GetCharacterIndexFromPoint(position, false);
            if (charIndex >= 0)
            {
                textBox.Select(charIndex, 0);
                flag = true;
            }
            return flag;
        }

        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool flag = true;
            LorraniaDecimalTextBox tb = editingElement as LorraniaDecimalTextBox;
            if (tb != null)
            {
                tb.UpdateValue();
                object currentValue = tb.Value;
                // Only an equal value or two nulls skip the update and return true.
                if (!object.Equals(currentValue, this._originalValue))
                {
                    BindingExpression bindingExpression = tb.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);
                    if (bindingExpression != null)
                    {
                        bindingExpression.UpdateSource();
                    }

                    // After UpdateSource, a validation error on the box returns false, and the
                    // DataGrid keeps the cell in edit mode.
                    flag = !Validation.GetHasError(tb);
                    if (flag)
                    {
                        // The owner must be a LorraniaDataGrid, since the result of the as cast is
                        // used without a null check.
                        LorraniaDataGrid grid = this.DataGridOwner as LorraniaDataGrid;
                        grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }
            return flag;
        }
    }
}
