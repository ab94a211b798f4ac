/*
 * Provides a DataGrid column that shows and edits dates in a LorraniaDateTextBox, both in display
 * and in edit mode. The grid calls GenerateElement for display, GenerateEditingElement when a cell
 * enters edit, PrepareCellForEdit right after, and CommitCellEdit on commit. The last two share
 * _originalValue to tell whether anything changed. A successful change is pushed to the source
 * through the binding and announced by raising CellValueChangedEvent on the owning
 * LorraniaDataGrid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaDataGridDateColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// Holds the editor's value when editing began. PrepareCellForEdit captures it and
        /// CommitCellEdit compares against it; one field serves whichever cell is being edited.
        /// </summary>
        object _originalValue;

        public LorraniaDataGridDateColumn()
        {
           
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, Object dataItem)
        {
            LorraniaDateTextBox myElement = new LorraniaDateTextBox();
            myElement.Style = GetEditingElementStyle();
            myElement.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            myElement.HorizontalAlignment = HorizontalAlignment.Stretch;
            myElement.VerticalAlignment = VerticalAlignment.Stretch;

             if (Binding != null)
            {
                BindingOperations.SetBinding(myElement, LorraniaDateTextBox.ValueProperty, Binding);
            }
            else
            {
                BindingOperations.ClearBinding(myElement, LorraniaDateTextBox.ValueProperty);
            }

            return myElement;
        }

        /// <summary>
        /// Falls back to an empty style targeting LorraniaDateTextBox when EditingElementStyle is
        /// null, and seals the style so it is immutable before it is applied.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style style = EditingElementStyle;

            if (style == null)
            {
                style = new Style(typeof(LorraniaDateTextBox));
            }

            style.Seal();
            return style;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, Object dataItem)
        {
            // Copies the column's IsEnabled onto the cell each time a display element is built.
            cell.IsEnabled = IsEnabled;

            LorraniaDateTextBox myElement = new LorraniaDateTextBox();
            myElement.Style = GetElementStyle();
            // Display elements are text boxes too; only ColumnMode.ReadOnly makes them read-only.
            myElement.IsReadOnly = (this.ColumnMode == ColumnMode.ReadOnly);
            myElement.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            myElement.HorizontalAlignment = HorizontalAlignment.Stretch;
            myElement.VerticalAlignment = VerticalAlignment.Stretch;

            if (Binding != null)
            {
                BindingOperations.SetBinding(myElement, LorraniaDateTextBox.ValueProperty, Binding);
            }
            else
            {
                BindingOperations.ClearBinding(myElement, LorraniaDateTextBox.ValueProperty);
            }

            return myElement;
        }

        private Style GetElementStyle()
        {
            Style style = ElementStyle;

            if (style == null)
            {
                style = new Style(typeof(LorraniaDateTextBox));
            }

            style.Seal();
            return style;
        }

        /// <summary>
        /// Focuses the editor, records its starting value and places the caret according to how
        /// editing began. It returns the text as it stood before any typed key replaced it.
        /// </summary>
        protected override Object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            Object value = null;

            LorraniaDateTextBox txt = editingElement as LorraniaDateTextBox;

            if (txt != null)
            {
                txt.Focus();

                _originalValue = txt.Value;

                // Get text value.
                string text = txt.Text;

                // If typing began the edit, use the typed text as the textbox's text.
                TextCompositionEventArgs textArgs = editingEventArgs as TextCompositionEventArgs;
                if (textArgs != null)
                {
                    string keyText = textArgs.Text;

                    txt.Text = keyText;

                    // Advance the caret to the end of the text.
                    txt.Select(keyText.Length, 0);
                }
                else
                {
                    // If a the mouse was used to begin editing, try to place the cursor where was clicked.
                    MouseButtonEventArgs mouseArgs = editingEventArgs as MouseButtonEventArgs;
                    // A click puts the caret at the nearest character. Any start other than
                    // typing, or a click that is not over text, selects everything instead.
                    if (mouseArgs == null || !PlaceCaretOnTextBox(txt, Mouse.GetPosition(txt)))
                    {
                        // If we are not trying to place the cursor forcibly, select all of the text.
                        txt.SelectAll();
                    }
                }

                // Prepare the value to be passed to CommitCellEdit().
                value = text;
            }

            return value;
        }

        private Boolean PlaceCaretOnTextBox(LorraniaDateTextBox textBox, Point position)
        {
            Boolean success = false;

            // Find the nearest character to put the caret
            int index = textBox.GetCharacterIndexFromPoint(position, false);
            // With snapToText false, the index is -1 when the point is not over a character. In
            // that case the caret is left alone and false is returned.
            if (index >= 0)
            {
                textBox.Select(index, 0);
                success = true;
            }

            return success;
        }

        protected override Boolean CommitCellEdit(FrameworkElement editingElement)
        {
            Boolean result = true;

            LorraniaDateTextBox txt = editingElement as LorraniaDateTextBox;

            if (txt != null)
            {
                // Update the value in the UI to match the text in the editable textbox.
                txt.UpdateValue();
                Object value = txt.Value;

                // The values are compared by value. When both are null,
                // nothing is written and the method returns true.
                if (!Object.Equals(value, _originalValue))
                {

                    // Update binding since its an explicit binding
                    System.Windows.Data.BindingExpression be = txt.GetBindingExpression(LorraniaDateTextBox.ValueProperty);
                    // The expression is null when the column had no Binding, because the element's
                    // binding was cleared.
                    if (be != null)
                    {
                        be.UpdateSource();
                    }

                    // Check error
                    result = !Validation.GetHasError(txt);

                    if (result == true)
                    {
                        // The owner must be a LorraniaDataGrid; any other owner yields null from
                        // this cast.
                        LorraniaDataGrid grd = DataGridOwner as LorraniaDataGrid;
                        grd.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }

            return result;
        }
    }
}
