/*
 * Shows and edits date-time cells in a LorraniaDataGrid, with a LorraniaDateTimeTextBox in both
 * display and edit mode. It follows the same cycle as the quantity column: generate the element,
 * prepare the edit by saving the starting Value in _originalValue, then commit by pushing to the
 * source, checking validation and raising CellValueChanged on the grid. Unlike the quantity
 * column, it forwards no ValueChanged or LostFocus handlers to the text box.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Lorrania.Controls
{
    public class LorraniaDataGridDateTimeColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// Value captured when the current edit started. It is shared by PrepareCellForEdit and
        /// CommitCellEdit and replaced by each new edit in this column.
        /// </summary>
        private object _originalValue;

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaDateTimeTextBox textBox = new LorraniaDateTimeTextBox();
            
            textBox.Style = GetEditingElementStyle();
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;

            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            // The Binding is attached to ValueProperty rather than Text, so the box's own logic
            // sits between what is typed and the bound value.
            if (Binding != null)
                textBox.SetBinding(LorraniaDateTimeTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDateTimeTextBox.ValueProperty);

            return textBox;
        }

        /// <summary>
        /// Uses the column's EditingElementStyle when one is set, otherwise a new empty style for
        /// LorraniaDateTimeTextBox. The style is sealed, so it cannot be changed after the first
        /// cell uses it.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style style = EditingElementStyle;

            if (style == null)
                style = new Style(typeof(LorraniaDateTimeTextBox));

            style.Seal();
            return style;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The cell takes the column's IsEnabled every time its display element is rebuilt.
            cell.IsEnabled = IsEnabled;
            
            LorraniaDateTimeTextBox textBox = new LorraniaDateTimeTextBox();
            
            textBox.Style = GetElementStyle();
            // Only ReadOnly mode blocks typing in the display box. Every other mode leaves it
            // editable.
            textBox.IsReadOnly = (ColumnMode == Lorrania.Controls.ColumnMode.ReadOnly);
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;

            textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
                textBox.SetBinding(LorraniaDateTimeTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDateTimeTextBox.ValueProperty);

            return textBox;
        }

        private Style GetElementStyle()
        {
            Style style = ElementStyle;

            if (style == null)
                style = new Style(typeof(LorraniaDateTimeTextBox));

            style.Seal();
            return style;
        }

        /// <summary>
        /// The Text from before the edit is returned so a cancelled edit can restore it.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;

            LorraniaDateTimeTextBox dateTextBox = editingElement as LorraniaDateTimeTextBox;
            if (dateTextBox != null)
            {
                dateTextBox.Focus();

                _originalValue = dateTextBox.Value;

                string valueString = dateTextBox.Text;

                // If a keystroke started the edit, that character becomes the whole text and the
                // caret follows it. For example, typing "3" over a full date leaves "3" with the
                // caret at index 1.
                TextCompositionEventArgs textEditingEventArgs = editingEventArgs as TextCompositionEventArgs;
                if (textEditingEventArgs != null)
                {
                    string keyPressed = textEditingEventArgs.Text;
                    dateTextBox.Text = keyPressed;
                    dateTextBox.Select(keyPressed.Length, 0);        // Place caret after staring character.
                }
                else
                {
                    MouseButtonEventArgs startingMouseState = editingEventArgs as MouseButtonEventArgs;
                    // A mouse start places the caret at the clicked character. Any other start, or
                    // a click outside the text, selects everything.
                    if (startingMouseState == null || !PlaceCaretOnTextBox(dateTextBox, Mouse.GetPosition(dateTextBox)))
                    {
                        dateTextBox.SelectAll();
                    }
                }
                originalValue = valueString;
            }

            return originalValue;
        }

        private bool PlaceCaretOnTextBox(LorraniaDateTimeTextBox textBox, Point position)
        {
            bool selected = false;

            // A return of -1 means the point is not over any character, because snapping to the
            // nearest character is turned off.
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
            LorraniaDateTimeTextBox dateTextBox = editingElement as LorraniaDateTimeTextBox;

            if (dateTextBox != null)
            {
                // The value is refreshed before the comparison and pushed to the source before
                // Validation.GetHasError is read, so errors from that write decide the result.
                dateTextBox.UpdateValue();
                object Value = dateTextBox.Value;
                
                // The commit path is skipped only when Value equals the one captured at edit
                // start, or both are null.
                if (!object.Equals(Value, _originalValue))
                {
                    BindingExpression dateBinding = dateTextBox.GetBindingExpression(LorraniaDateTimeTextBox.ValueProperty);

                    if (dateBinding != null)
                    {
                        dateBinding.UpdateSource();
                    }

                    commitEdit = !Validation.GetHasError(dateTextBox);

                    if (commitEdit)
                    {
                        // Assumes the owning grid is a LorraniaDataGrid. Any other owner makes
                        // grid null here.
                        LorraniaDataGrid grid = this.DataGridOwner as LorraniaDataGrid;
                        grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }

            return commitEdit;
        }

    }
}
