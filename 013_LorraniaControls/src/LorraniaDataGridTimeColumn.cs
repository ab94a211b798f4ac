/*
 * DataGrid column for time values that shows a LorraniaTimeTextBox in a cell both while displaying
 * and while editing, binding the box's Value to the column's Binding. Editing follows the
 * DataGrid's column callbacks in order. GenerateEditingElement builds the editor.
 * PrepareCellForEdit stores the starting Value in _originalValue and places the caret.
 * CommitCellEdit compares against that stored value, pushes a changed value to the source, and
 * announces it. The column must sit in a LorraniaDataGrid, whose CellValueChangedEvent is raised
 * after each successful change.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorrania.Controls
{
    public class LorraniaDataGridTimeColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// Written in PrepareCellForEdit and read in CommitCellEdit, so it holds only the value of
        /// the cell most recently prepared for edit.
        /// </summary>
        private object _originalValue = null;

        public LorraniaDataGridTimeColumn() : base() { }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaTimeTextBox ctl = new LorraniaTimeTextBox();
            ctl.Style = this.GetEditingElementStyle();
            ctl.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            ctl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            ctl.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            if (this.Binding != null)
            {
                BindingOperations.SetBinding(ctl, LorraniaTimeTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(ctl, LorraniaTimeTextBox.ValueProperty);
            }

            return ctl;
        }

        private Style GetEditingElementStyle()
        {
            Style style = this.EditingElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaTimeTextBox));
            }
            // Seal makes the style read-only, including a caller-supplied EditingElementStyle.
            style.Seal();
            return style;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = IsEnabled;

            LorraniaTimeTextBox ctl = new LorraniaTimeTextBox();
            ctl.Style = this.GetElementStyle();
            // The display element is the same text box type; it is made read-only only when
            // ColumnMode is ReadOnly.
            ctl.IsReadOnly = (this.ColumnMode == Lorrania.Controls.ColumnMode.ReadOnly);
            ctl.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            ctl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            ctl.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            if (this.Binding != null)
            {
                BindingOperations.SetBinding(ctl, LorraniaTimeTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(ctl, LorraniaTimeTextBox.ValueProperty);
            }

            return ctl;
        }

        private Style GetElementStyle()
        {
            Style style = this.ElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaTimeTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// The returned original text is what the DataGrid later passes to CancelCellEdit as the
        /// unedited value.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object retVal = null;
            LorraniaTimeTextBox tb = editingElement as LorraniaTimeTextBox;
            if (tb != null)
            {
                tb.Focus();
                this._originalValue = tb.Value;
                string str = tb.Text;
                TextCompositionEventArgs editArgs = editingEventArgs as TextCompositionEventArgs;
                // When editing starts by typing, the typed characters replace the text and the
                // caret goes after them: typing 9 leaves Text "9" with the caret at 1.
                if (editArgs != null)
                {
                    string newText = editArgs.Text;
                    tb.Text = newText;
                    tb.Select(newText.Length, 0);
                }
                else
                {
                    MouseButtonEventArgs args2 = editingEventArgs as MouseButtonEventArgs;
                    // A click places the caret at the clicked character. Any other way of
                    // starting, or a click that is not over text, selects everything.
                    if ((args2 == null) || !this.PlaceCaretOnTextBox(tb, Mouse.GetPosition(tb)))
                    {
                        tb.SelectAll();
                    }
                }
                retVal = str;
            }
            return retVal;
        }

        private bool PlaceCaretOnTextBox(TextBox textBox, Point position)
        {
            bool flag = false;
            // With snapToText false the index is -1 when the point is not over a character, and
            // the method then returns false.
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
            LorraniaTimeTextBox tb = editingElement as LorraniaTimeTextBox;
            if (tb != null)
            {
                tb.UpdateValue();
                object currentValue = tb.Value;
                // Only an equal value, or null on both sides, counts as unchanged. An unchanged
                // cell commits with true and leaves the source untouched.
                if (!object.Equals(currentValue, this._originalValue))
                {
                    BindingExpression bindingExpression = tb.GetBindingExpression(LorraniaTimeTextBox.ValueProperty);
                    if (bindingExpression != null)
                    {
                        bindingExpression.UpdateSource();
                    }

                    // A validation error left by the source update makes the method return false,
                    // which keeps the cell in edit mode.
                    flag = !Validation.GetHasError(tb);
                    if (flag)
                    {
                        // The owner is cast with as and used directly, so the column must belong
                        // to a LorraniaDataGrid.
                        LorraniaDataGrid grid = this.DataGridOwner as LorraniaDataGrid;
                        grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }
            return flag;
        }
    }
}
