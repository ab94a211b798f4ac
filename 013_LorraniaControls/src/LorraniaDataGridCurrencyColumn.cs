/*
 * Hosts a currency text box in each cell of a data grid column, for both display and editing, and
 * binds the box's Value to the column's Binding. When an edit starts, the column records the box's
 * current Value and places the caret: typed text replaces the contents, a click puts the caret
 * where the user clicked, and otherwise all text is selected. On commit, a changed Value is pushed
 * to the binding source, and if validation passes the owning grid raises its CellValueChanged
 * routed event. PrepareCellForEdit must run before CommitCellEdit, because both use
 * _originalValue.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorrania.Controls
{
    public class LorraniaDataGridCurrencyColumn : LorraniaDataGridBoundColumn
    {
        public LorraniaDataGridCurrencyColumn() : base()
        {
        }
        /// <summary>
        /// Value captured by PrepareCellForEdit and compared in CommitCellEdit; one column object
        /// serves every row, so each new edit overwrites it.
        /// </summary>
        private object _originalValue = null;
        protected override System.Windows.FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaCurrencyTextBox textBox = new LorraniaCurrencyTextBox();
            textBox.Style = GetEditingElementStyle();
            // Enter moves focus on to the next control rather than staying in the box.
            textBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            textBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            textBox.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            if (Binding != null)
                BindingOperations.SetBinding(textBox, LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBox, LorraniaDecimalTextBox.ValueProperty);
            return textBox;
        }
        /// <summary>
        /// Without an EditingElementStyle, an empty style targeting LorraniaCurrencyTextBox is
        /// used; sealing freezes whichever style is returned.
        /// </summary>
        private System.Windows.Style GetEditingElementStyle()
        {
            System.Windows.Style style = this.EditingElementStyle;
            if (style == null)
            {
                style = new System.Windows.Style(typeof(LorraniaCurrencyTextBox));
            }
            style.Seal();
            return style;
        }
        /// <summary>
        /// The display element is also a currency box rather than a text block; it is read-only
        /// only when ColumnMode is ReadOnly, and the cell's IsEnabled follows the column.
        /// </summary>
        protected override System.Windows.FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = IsEnabled;
            LorraniaCurrencyTextBox textBlock = new LorraniaCurrencyTextBox();
            textBlock.Style = GetElementStyle();
            textBlock.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            textBlock.IsReadOnly = ColumnMode == ColumnMode.ReadOnly;
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            if (Binding != null)
                BindingOperations.SetBinding(textBlock, LorraniaDecimalTextBox.ValueProperty, Binding);
            else
                BindingOperations.ClearBinding(textBlock, LorraniaDecimalTextBox.ValueProperty);
            return textBlock;
        }
        private System.Windows.Style GetElementStyle()
        {
            System.Windows.Style style = this.ElementStyle;
            if (style == null)
            {
                style = new System.Windows.Style(typeof(LorraniaCurrencyTextBox));
            }
            style.Seal();
            return style;
        }


        /// <summary>
        /// Returns the text from before the edit, which the grid keeps as this edit's unedited
        /// value; a non-currency element returns null.
        /// </summary>
        protected override object PrepareCellForEdit(System.Windows.FrameworkElement editingElement, System.Windows.RoutedEventArgs editingEventArgs)
        {
            object returnValue = null;
            LorraniaCurrencyTextBox currencyTextBox = editingElement as LorraniaCurrencyTextBox;
            if (currencyTextBox != null)
            {
                currencyTextBox.Focus();

                _originalValue = currencyTextBox.Value;
                string previousText = currencyTextBox.Text;
                System.Windows.Input.TextCompositionEventArgs textEditing = editingEventArgs as System.Windows.Input.TextCompositionEventArgs;
                if (textEditing != null)
                {
                    string text = textEditing.Text;

                    // Typing that starts the edit replaces the whole text, e.g. typing "5" over
                    // "12.00" leaves "5" with the caret after it.
                    currencyTextBox.Text = text;
                    currencyTextBox.Select(text.Length, 0);
                }
                else
                {
                    var mouseButtonEvent = editingEventArgs as System.Windows.Input.MouseButtonEventArgs;
                    // Keyboard entry such as F2, or a click that lands on no character, selects
                    // all the text instead.
                    if (mouseButtonEvent == null || !PlaceCaretOnTextBox(currencyTextBox, System.Windows.Input.Mouse.GetPosition(currencyTextBox)))
                        currencyTextBox.SelectAll();
                }
                returnValue = previousText;
            }
            return returnValue;
        }
        private bool PlaceCaretOnTextBox(LorraniaCurrencyTextBox textBox, System.Windows.Point position)
        {
            bool handled = false;

            // Passing false returns -1 when the point is not over a character, instead of snapping
            // to the nearest one, and that -1 is what makes the caller fall back to SelectAll.
            int characterIndexPoint = textBox.GetCharacterIndexFromPoint(position, false);
            if (characterIndexPoint >= 0)
            {
                textBox.Select(characterIndexPoint, 0);
                handled = true;
            }
            return handled;
        }
        protected override bool CommitCellEdit(System.Windows.FrameworkElement editingElement)
        {
            bool commitEdit = true;

            LorraniaCurrencyTextBox currencyTextBox = editingElement as LorraniaCurrencyTextBox;
            if (currencyTextBox != null)
            {
                // Called before the comparison and UpdateSource so both use the Value as it stands
                // after UpdateValue.
                currencyTextBox.UpdateValue();
                object newValue = currencyTextBox.Value;
                if (!object.Equals(newValue, _originalValue))
                {
                    BindingExpression textBinding = currencyTextBox.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);
                    if (textBinding != null)
                    {
                        textBinding.UpdateSource();
                    }
                    // A validation error returns false, which keeps the cell in edit mode and
                    // skips the change event.
                    commitEdit = !System.Windows.Controls.Validation.GetHasError(editingElement);
                    if (commitEdit)
                    {
                        LorraniaDataGrid dataGrid = this.DataGridOwner as LorraniaDataGrid;
                        // The event's source is this column, so handlers can tell which column
                        // changed but not which row.
                        dataGrid.RaiseEvent(new System.Windows.RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this) { });
                    }
                }
            }
            return commitEdit;
        }
    }
}
