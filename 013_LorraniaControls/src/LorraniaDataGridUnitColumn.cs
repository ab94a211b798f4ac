/*
 * A data grid column that shows and edits a unit value through a LorraniaUnitTextBox in both
 * display and editing modes. Each box is bound through the column's Binding to its Value and gets
 * a sealed style. PrepareCellForEdit focuses the editor, stores its Value in _originalValue and
 * places the caret according to how editing began. CommitCellEdit compares against that stored
 * value, and only on a change does it push Value to the source, check validation and raise
 * CellValueChanged on the owning grid. PrepareCellForEdit must therefore run before CommitCellEdit
 * for the same cell.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Lorrania.Controls
{
    /// <summary>
    /// A decimal column in a <see cref="LorraniaDataGrid"/>.
    /// </summary>
    public class LorraniaDataGridUnitColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// One field serves every cell of this column, so it holds only the value captured by the
        /// latest PrepareCellForEdit.
        /// </summary>
        private object _originalValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="LorraniaDataGridUnitColumn"/> class.
        /// </summary>
        public LorraniaDataGridUnitColumn()
        {
        }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.FrameworkElement"/> that is bound to the column's <see cref="Binding"/> property value.
        /// </summary>
        /// <param name="cell">The cell that will contain the generated element.</param>
        /// <param name="dataItem">The data item represented by the row that contains the intended cell.</param>
        /// <returns>
        /// A new <see cref="T:System.Windows.FrameworkElement"/> bound to the column's <see cref="Binding"/> property value.
        /// </returns>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaUnitTextBox control = new LorraniaUnitTextBox();
            control.Style = GetEditingElementStyle();
            control.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            control.HorizontalAlignment = HorizontalAlignment.Stretch;
            control.VerticalAlignment = VerticalAlignment.Stretch;

            // The Binding targets Value, not Text, so the row item gets the box's value rather
            // than its raw text.
            if (Binding != null)
            {
                BindingOperations.SetBinding(control, LorraniaUnitTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(control, LorraniaUnitTextBox.ValueProperty);
            }

            return control;
        }

        private Style GetEditingElementStyle()
        {
            // A new empty style is built on each call when no EditingElementStyle is set, so these
            // fallback styles are never shared between cells.
            Style style = EditingElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaUnitTextBox));
            }
            // Sealing makes the style immutable; a user-supplied style is shared across all cells,
            // and sealing one that is already sealed does nothing.
            style.Seal();
            return style;
        }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.FrameworkElement"/> that is bound to the column's <see cref="Binding"/> property value.
        /// </summary>
        /// <param name="cell">The cell that will contain the generated element.</param>
        /// <param name="dataItem">The data item represented by the row that contains the intended cell.</param>
        /// <returns>
        /// A new <see cref="T:System.Windows.FrameworkElement"/> bound to the column's <see cref="Binding"/> property value.
        /// </returns>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The column's IsEnabled is copied onto each cell only when the cell's element is
            // built.
            cell.IsEnabled = IsEnabled;

            LorraniaUnitTextBox control = new LorraniaUnitTextBox();
            control.Style = GetElementStyle();
            // In Editable mode the display box also accepts input, not only the editing box.
            control.IsReadOnly = (ColumnMode == ColumnMode.ReadOnly);
            control.EnterKeyBehavior = EnterKeyBehavior.NextControl;

            control.HorizontalAlignment = HorizontalAlignment.Stretch;
            control.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
            {
                BindingOperations.SetBinding(control, LorraniaUnitTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(control, LorraniaUnitTextBox.ValueProperty);
            }

            return control;
        }

        private Style GetElementStyle()
        {
            Style style = ElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaUnitTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// When overridden in a derived class, gets an editing element that is bound to the column's <see cref="Binding"/> property value.
        /// </summary>
        /// <param name="editingElement">The element that the column displays for a cell in editing mode.</param>
        /// <param name="editingEventArgs">The <see cref="T:System.Windows.RoutedEventArgs"/> that represents the event that is causing a cell to enter editing mode.</param>
        /// <returns>
        /// A new <see cref="T:System.Windows.FrameworkElement"/> that is bound to the binding property value.
        /// </returns>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object editingValue = null;
            LorraniaUnitTextBox textBox = editingElement as LorraniaUnitTextBox;

            if (textBox != null)
            {
                // Focus comes first so the selection and caret changes below apply to the focused
                // box.
                textBox.Focus();
                _originalValue = textBox.Value;

                // The pre-edit text is captured before any typed text replaces it and is what this
                // method returns.
                string cellText = textBox.Text;

                // Editing began by typing: the typed text replaces the cell text. For example,
                // typing 7 into a cell that shows 12.5 leaves the text 7 with the caret at index
                // 1.
                TextCompositionEventArgs textCompositionEventArgs = editingEventArgs as TextCompositionEventArgs;
                if (textCompositionEventArgs != null)
                {
                    // Replace the text with what was entered.
                    string str = textCompositionEventArgs.Text;
                    textBox.Text = str;

                    // Move the caret after the replaced text.
                    textBox.Select(str.Length, 0);
                }
                else
                {
                    // Editing began some other way: a mouse press tries to put the caret under the
                    // pointer, and every other start selects all.
                    MouseButtonEventArgs mouseArgs = editingEventArgs as MouseButtonEventArgs;

                    // move the caret to the mouse position
                    if (mouseArgs == null || !PlaceCaretOnTextBox(textBox, Mouse.GetPosition(textBox)))
                    {
                        // Otherwise, select all text. The mouse pointer will move the caret.
                        textBox.SelectAll();
                    }
                }

                editingValue = cellText;
            }

            return editingValue;
        }

        private bool PlaceCaretOnTextBox(LorraniaUnitTextBox textBox, Point position)
        {
            bool retval = false;
            // With snapToText false the index is -1 when the point is not over a character, for
            // example a click past the last digit; the caller then selects all.
            int characterIndexFromPoint = textBox.GetCharacterIndexFromPoint(position, snapToText: false);

            if (characterIndexFromPoint >= 0)
            {
                textBox.Select(characterIndexFromPoint, 0);
                retval = true;
            }

            return retval;
        }

        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool editCommitted = true;
            LorraniaUnitTextBox textBox = editingElement as LorraniaUnitTextBox;

            if (textBox != null)
            {
                // UpdateValue runs before the comparison and the explicit push, so both use whatever
                // Value holds after that call.
                textBox.UpdateValue();
                // If the box still holds a value equal to the one captured at edit start, nothing
                // is pushed and the edit counts as committed.
                object newValue = textBox.Value;

                if (!object.Equals(newValue, _originalValue))
                {
                    BindingExpression expression = textBox.GetBindingExpression(LorraniaUnitTextBox.ValueProperty);
                    // The expression is null when the column has no Binding; then nothing is
                    // pushed and only validation state decides the result.
                    if (expression != null)
                    {
                        expression.UpdateSource();
                    }

                    // Returning false while the box has a validation error tells the grid the
                    // commit failed.
                    editCommitted = !Validation.GetHasError(textBox);

                    if (editCommitted)
                    {
                        // CellValueChanged is raised with this column as its source, and only for
                        // a changed value that passed validation.
                        LorraniaDataGrid owner = DataGridOwner as LorraniaDataGrid;
                        owner.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }

            return editCommitted;
        }
    }
}
