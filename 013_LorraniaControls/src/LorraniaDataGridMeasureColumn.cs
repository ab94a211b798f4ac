/*
 * Supplies a DataGrid column whose cells, both for display and for editing, are
 * LorraniaMeasureTextBox instances bound through the column's Binding to the Value property
 * registered on LorraniaDecimalTextBox. When a cell enters edit mode, the column stores the
 * editor's current Value in a field shared by the whole column. It then fills the text with the
 * typed key, puts the caret under the mouse, or selects all the text. On commit it compares the
 * editor's value with that stored value. Only if they differ does it push the value to the source,
 * check WPF validation and raise the owning grid's CellValueChanged routed event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaDataGridMeasureColumn : LorraniaDataGridBoundColumn
    {

        /// <summary>
        /// PrepareCellForEdit sets this and CommitCellEdit compares against it; one field serves
        /// every cell of the column, so it holds the value of whichever cell most recently entered
        /// edit mode.
        /// </summary>
        private object _originalValue;

        public LorraniaDataGridMeasureColumn()
        {

        }

        /// <summary>
        /// Builds the edit-mode element with the same Enter-key behaviour and stretch alignment as
        /// the display element; when no Binding is set, any earlier binding on Value is cleared so
        /// the editor shows no stale data.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaMeasureTextBox textBox = new LorraniaMeasureTextBox();
            textBox.Style = GetEditingElementStyle();
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;

            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
                BindingOperations.SetBinding(textBox, LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDecimalTextBox.ValueProperty);
            return textBox;
        }

        /// <summary>
        /// Falls back to an empty style targeting LorraniaMeasureTextBox when no
        /// EditingElementStyle is set; the style is sealed before it is assigned, so it cannot be
        /// modified afterwards.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style style = this.EditingElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaMeasureTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// Builds the display element; the cell follows the column's IsEnabled, and the box is
        /// marked read-only only when ColumnMode is ReadOnly.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = this.IsEnabled;
            LorraniaMeasureTextBox textBox = new LorraniaMeasureTextBox();
            textBox.Style = GetElementStyle();
            textBox.IsReadOnly = (this.ColumnMode == ColumnMode.ReadOnly);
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
            Style style = this.ElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaMeasureTextBox));
            }

            style.Seal();

            return style;
        }

        /// <summary>
        /// Returns the editor's text from before any change, which WPF hands back if the edit is
        /// cancelled; this differs from _originalValue, which stores Value rather than Text.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;
            LorraniaMeasureTextBox textBox = editingElement as LorraniaMeasureTextBox;
            if (textBox != null)
            {
                textBox.Focus();
                _originalValue = textBox.Value;
                string oldText = textBox.Text;

                // Replace the text if activated with a Key.
                TextCompositionEventArgs textCompositionArgs = editingEventArgs as TextCompositionEventArgs;
                // When the edit began with typing, the typed text replaces the whole content and
                // the caret goes after it, e.g. typing 7 leaves the text "7" with the caret at
                // index 1.
                if (textCompositionArgs != null)
                {
                    string text = textCompositionArgs.Text;
                    textBox.Text = text;
                    textBox.Select(text.Length, 0);
                }
                else
                {
                    // Any other trigger: a mouse click that lands on a character places the caret
                    // there; otherwise, including a click beside the text, everything is selected.
                    MouseButtonEventArgs mouseButtonArgs = editingEventArgs as MouseButtonEventArgs;

                    if ((mouseButtonArgs == null || !PlaceCaretOnTextBox(textBox, Mouse.GetPosition(textBox))))
                        textBox.SelectAll();
                }
                originalValue = oldText;
            }
            return originalValue;
        }

        /// <summary>
        /// With snapToText false, GetCharacterIndexFromPoint gives -1 when the point is not over a
        /// character; the caret is then left alone and the false result tells the caller to select
        /// all.
        /// </summary>
        private bool PlaceCaretOnTextBox(LorraniaMeasureTextBox textBox, Point position)
        {
            bool success = false;

            int index = textBox.GetCharacterIndexFromPoint(position, false);

            // If we clicked on a the word, set the caret to that position
            if (index >= 0)
            {
                textBox.Select(index, 0);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Returns true without touching the source when the element is not a
        /// LorraniaMeasureTextBox or its Value still equals the stored one; otherwise success
        /// depends on validation after the update.
        /// </summary>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool commitSuccess = true;

            LorraniaMeasureTextBox editor = editingElement as LorraniaMeasureTextBox;
            if (editor != null)
            {
                // UpdateValue is called on the editor before the comparison and before the binding
                // expression pushes Value to the source, and the error check comes after that push
                // so it sees any validation the push raised.
                editor.UpdateValue();
                object newValue = editor.Value;
                if (!object.Equals(newValue, _originalValue))
                {
                    var bindingExpression = editor.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);

                    if (bindingExpression != null)
                        bindingExpression.UpdateSource();

                    commitSuccess = !Validation.GetHasError(editor);
                    if (commitSuccess)
                    {
                        // Grid listeners hear of the change only after a commit that both changed
                        // the value and passed validation, with this column as the event source.
                        LorraniaDataGrid datagrid = this.DataGridOwner as LorraniaDataGrid;
                        datagrid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }
            return commitSuccess;
        }
    }
}
