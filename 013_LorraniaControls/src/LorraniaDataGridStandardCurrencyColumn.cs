/*
 * Defines a DataGrid column whose display and editing cells are both
 * LorraniaStandardCurrencyTextBox controls bound through ValueProperty. The DataGrid calls
 * GenerateElement for display, then GenerateEditingElement and PrepareCellForEdit when editing
 * starts, then CommitCellEdit. PrepareCellForEdit records the box's Value in _originalValue.
 * CommitCellEdit compares against that value to decide whether to push the value to the source and
 * raise the owning grid's CellValueChanged event.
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
    /// Editable DataGrid column supporting Standard Currency Formats.
    /// </summary>
    public class LorraniaDataGridStandardCurrencyColumn : LorraniaDataGridBoundColumn
    {
        #region Data

        /// <summary>
        /// Set by PrepareCellForEdit and read by CommitCellEdit. It is one field for the whole
        /// column, so it holds whichever cell began editing last.
        /// </summary>
        private object _originalValue;

        #endregion

        #region Constructor

        public LorraniaDataGridStandardCurrencyColumn()
            : base()
        {
        }

        #endregion

        #region DataGridTextColumn

        /// <summary>
        /// The editing box has no IsReadOnly setting, unlike the display box. Enter moves focus to
        /// the next control.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaStandardCurrencyTextBox lorraniaStandardCurrencyTextBox = new LorraniaStandardCurrencyTextBox();
            lorraniaStandardCurrencyTextBox.Style = this.GetEditingElementStyle();
            lorraniaStandardCurrencyTextBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            lorraniaStandardCurrencyTextBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            lorraniaStandardCurrencyTextBox.VerticalAlignment = VerticalAlignment.Stretch;

            // If the column has no Binding, any binding on ValueProperty is cleared, which leaves
            // the box unbound.
            if (this.Binding != null)
            {
                BindingOperations.SetBinding(lorraniaStandardCurrencyTextBox, LorraniaDecimalTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(lorraniaStandardCurrencyTextBox, LorraniaDecimalTextBox.ValueProperty);
            }
            return lorraniaStandardCurrencyTextBox;
        }

        /// <summary>
        /// If no EditingElementStyle is set, an empty style for the currency box is used. Either
        /// way the style is sealed before it is returned, so a user-supplied style can no longer be
        /// changed afterwards.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style style = this.EditingElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaStandardCurrencyTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// The cell's IsEnabled follows the column's IsEnabled, and the box becomes read-only only
        /// when ColumnMode is ReadOnly.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = this.IsEnabled;
            LorraniaStandardCurrencyTextBox lorraniaStandardCurrencyTextBox = new LorraniaStandardCurrencyTextBox();
            lorraniaStandardCurrencyTextBox.Style = this.GetElementStyle();
            lorraniaStandardCurrencyTextBox.IsReadOnly = this.ColumnMode == ColumnMode.ReadOnly;
            lorraniaStandardCurrencyTextBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            lorraniaStandardCurrencyTextBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            lorraniaStandardCurrencyTextBox.VerticalAlignment = VerticalAlignment.Stretch;

            if (this.Binding != null)
            {
                BindingOperations.SetBinding(lorraniaStandardCurrencyTextBox, LorraniaDecimalTextBox.ValueProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(lorraniaStandardCurrencyTextBox, LorraniaDecimalTextBox.ValueProperty);
            }

            return lorraniaStandardCurrencyTextBox;
        }

        private Style GetElementStyle()
        {
            Style style = this.ElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaStandardCurrencyTextBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// Gives focus to the box and records its Value for the commit check. It returns the text
        /// as it was before any keystroke replaced it; WPF's DataGrid passes this return value to
        /// CancelCellEdit when the edit is cancelled.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;
            LorraniaStandardCurrencyTextBox lorraniaStandardCurrencyTextBox = editingElement as LorraniaStandardCurrencyTextBox;

            if (lorraniaStandardCurrencyTextBox != null)
            {
                lorraniaStandardCurrencyTextBox.Focus();

                this._originalValue = lorraniaStandardCurrencyTextBox.Value;

                string originalText = lorraniaStandardCurrencyTextBox.Text;
                TextCompositionEventArgs textCompositionArgs = editingEventArgs as TextCompositionEventArgs;
                if (textCompositionArgs != null)
                {
                    // If the key press that initialized the edit was a character key,
                    // update the text to contain that character.
                    string keyText = textCompositionArgs.Text;
                    lorraniaStandardCurrencyTextBox.Text = keyText;
                    // Puts the caret after the typed text. For example, if the key was "5", the
                    // text becomes "5" with the caret at index 1, so the next keys are appended.
                    lorraniaStandardCurrencyTextBox.Select(keyText.Length, 0);
                }
                else
                {
                    MouseButtonEventArgs mouseArgs = editingEventArgs as MouseButtonEventArgs;
                    // For a keyboard or other non-mouse start, or a click that did not land on a
                    // character, the whole text is selected so that typing replaces it.
                    if (mouseArgs == null || !this.PlaceCaretOnTextBox(lorraniaStandardCurrencyTextBox, Mouse.GetPosition(lorraniaStandardCurrencyTextBox)))
                    {
                        lorraniaStandardCurrencyTextBox.SelectAll();
                    }
                }
                originalValue = originalText;
            }

            return originalValue;
        }

        /// <summary>
        /// With snapToText false, GetCharacterIndexFromPoint returns -1 when the point is not over
        /// a character. In that case the caret is left alone and the method returns false.
        /// </summary>
        private bool PlaceCaretOnTextBox(LorraniaStandardCurrencyTextBox textBox, Point position)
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

            LorraniaStandardCurrencyTextBox lorraniaStandardCurrencyTextBox = editingElement as LorraniaStandardCurrencyTextBox;
            if (lorraniaStandardCurrencyTextBox != null)
            {
                // UpdateValue is called on the box before the comparison and before the binding is
                // pushed, so both use the value as it stands after that call.
                lorraniaStandardCurrencyTextBox.UpdateValue();
                object targetValue = lorraniaStandardCurrencyTextBox.Value;
                // This is a value equality comparison against the Value captured in PrepareCellForEdit.
                // When it finds no difference, nothing is written and the result stays true.
                if (!object.Equals(targetValue, this._originalValue))
                {
                    BindingExpression be = lorraniaStandardCurrencyTextBox.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);
                    if (be != null)
                    {
                        be.UpdateSource();
                    }

                    // A validation error raised by the source update makes the commit fail, and no
                    // change event is raised.
                    isCommitted = !Validation.GetHasError(lorraniaStandardCurrencyTextBox);
                    
                    if (isCommitted)
                    {
                        // The owner is cast to LorraniaDataGrid and the grid raises
                        // CellValueChanged with this column as the source.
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
