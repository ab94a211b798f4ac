/*
 * Defines a DataGrid column that shows and edits rate values with a LorraniaRateTextBox.
 * GenerateElement and GenerateEditingElement build the boxes and bind the column's Binding to
 * ValueProperty. PrepareCellForEdit stores the starting Value in _originalValue and sets up the
 * text and caret from the event that began the edit. CommitCellEdit uses that stored value to
 * decide whether to push to the source and raise CellValueChanged on the owning LorraniaDataGrid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Data;

namespace Lorrania.Controls
{
    /// <summary>
    /// Editable DataGrid column supporting rate values.
    /// </summary>
    public class LorraniaDataGridRateColumn : LorraniaDataGridBoundColumn
    {
        #region Data

        /// <summary>
        /// One field per column, written in PrepareCellForEdit and read in CommitCellEdit. It
        /// reflects the cell most recently prepared for editing.
        /// </summary>
        private object _originalValue;

        #endregion

        #region Constructor

        public LorraniaDataGridRateColumn()
            : base()
        {
        }

        #endregion

        #region DataGridTextColumn

        /// <summary>
        /// Builds the box used while a cell is in edit mode. Its style comes from
        /// GetEditingElementStyle, and Enter moves to the next control.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaRateTextBox LorraniaRateTextBox = new LorraniaRateTextBox();
            LorraniaRateTextBox.Style = this.GetEditingElementStyle();
            LorraniaRateTextBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            LorraniaRateTextBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            LorraniaRateTextBox.VerticalAlignment = VerticalAlignment.Stretch;

            // A null Binding clears ValueProperty rather than leaving an earlier binding in place.
            if (this.Binding != null)
            {
                BindingOperations.SetBinding(LorraniaRateTextBox, LorraniaDecimalTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(LorraniaRateTextBox, LorraniaDecimalTextBox.ValueProperty);
            }
            return LorraniaRateTextBox;
        }

        /// <summary>
        /// Falls back to an empty LorraniaRateTextBox style. The style returned is always sealed,
        /// including a style the caller supplied through EditingElementStyle.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style style = this.EditingElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaRateTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// The display box follows the column's IsEnabled through the cell and is read-only only in
        /// ColumnMode.ReadOnly.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = this.IsEnabled;
            LorraniaRateTextBox LorraniaRateTextBox = new LorraniaRateTextBox();
            LorraniaRateTextBox.Style = this.GetElementStyle();
            LorraniaRateTextBox.IsReadOnly = this.ColumnMode == ColumnMode.ReadOnly;
            LorraniaRateTextBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            LorraniaRateTextBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            LorraniaRateTextBox.VerticalAlignment = VerticalAlignment.Stretch;

            if (this.Binding != null)
            {
                BindingOperations.SetBinding(LorraniaRateTextBox, LorraniaDecimalTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(LorraniaRateTextBox, LorraniaDecimalTextBox.ValueProperty);
            }

            return LorraniaRateTextBox;
        }

        /// <summary>
        /// Same fallback and sealing as GetEditingElementStyle, but it uses ElementStyle.
        /// </summary>
        private Style GetElementStyle()
        {
            Style style = this.ElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaRateTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// The starting Value is recorded for CommitCellEdit. The text from before the edit is
        /// returned so that the DataGrid can hand it to CancelCellEdit.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;
            LorraniaRateTextBox LorraniaRateTextBox = editingElement as LorraniaRateTextBox;

            if (LorraniaRateTextBox != null)
            {
                LorraniaRateTextBox.Focus();

                this._originalValue = LorraniaRateTextBox.Value;

                string originalText = LorraniaRateTextBox.Text;
                TextCompositionEventArgs textCompositionArgs = editingEventArgs as TextCompositionEventArgs;
                if (textCompositionArgs != null)
                {
                    // If the key press that initialized the edit was a character key,
                    // update the text to contain that character.
                    string keyText = textCompositionArgs.Text;
                    LorraniaRateTextBox.Text = keyText;
                    // Places the caret after the typed characters so that later keystrokes
                    // continue the entry instead of replacing it.
                    LorraniaRateTextBox.Select(keyText.Length, 0);
                }
                else
                {
                    MouseButtonEventArgs mouseArgs = editingEventArgs as MouseButtonEventArgs;
                    // A mouse start places the caret at the clicked character. Any other start, or
                    // a click beside the text, selects everything.
                    if (mouseArgs == null || !this.PlaceCaretOnTextBox(LorraniaRateTextBox, Mouse.GetPosition(LorraniaRateTextBox)))
                    {
                        LorraniaRateTextBox.SelectAll();
                    }
                }
                originalValue = originalText;
            }

            return originalValue;
        }

        /// <summary>
        /// Returns true only when the point maps to a character index of 0 or more; the caret is
        /// then collapsed there with no selection.
        /// </summary>
        private bool PlaceCaretOnTextBox(LorraniaRateTextBox textBox, Point position)
        {
            bool caretPlaced = false;
            int characterPosition = textBox.GetCharacterIndexFromPoint(position, false);
            if (characterPosition >= 0)
            {
                textBox.Select(characterPosition, 0);
                caretPlaced = true;
            }
            return caretPlaced;
        }

        /// <summary>
        /// Updates cell's TextBox bindings once the user commits his editing.
        /// </summary>
        /// <param name="editingElement"></param>
        /// <returns>
        /// Returns true if no validation error occurred.
        /// </returns>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool isCommitted = true;

            LorraniaRateTextBox LorraniaRateTextBox = editingElement as LorraniaRateTextBox;
            if (LorraniaRateTextBox != null)
            {
                // The box's own UpdateValue runs first so that Value reflects the typed text.
                LorraniaRateTextBox.UpdateValue();
                object targetValue = LorraniaRateTextBox.Value;
                // If Value equals the value recorded when editing began, the method returns true
                // without touching the binding or raising any event.
                if (!object.Equals(targetValue, this._originalValue))
                {
                    // The binding expression on ValueProperty pushes the result to the source.
                    BindingExpression be = LorraniaRateTextBox.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);
                    if (be != null)
                    {
                        be.UpdateSource();
                    }

                    // The commit is reported as failed when validation leaves an error on the box.
                    isCommitted = !Validation.GetHasError(LorraniaRateTextBox);
                    
                    if (isCommitted)
                    {
                        // The CellValueChanged event is raised on the owning grid with this column
                        // as the source.
                        LorraniaDataGrid lorraniaDataGridOwner = this.DataGridOwner as LorraniaDataGrid;
                        lorraniaDataGridOwner.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                    }
                }
            }
            return isCommitted;
        }
        #endregion
    }
}
