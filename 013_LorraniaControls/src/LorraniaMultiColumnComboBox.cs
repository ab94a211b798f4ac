/*
 * A combo box whose drop-down list is replaced by an internal data grid that shows the same items
 * source in columns, with optional check boxes per row. OnApplyTemplate finds the popup and the
 * text box or content presenter by their child positions in the template. UpdatePopupLayout runs
 * then and on every drop-down open: it puts the grid into the popup and refreshes the check column
 * and the shown text. Selection is mirrored both ways between combo box and grid, and the
 * _isProcessing flag makes each side ignore the echo of a programmatic change. With MultiCheck on,
 * the checked rows, not the clicked row, decide SelectedItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorrania.Controls
{
    /// <summary>
    /// Represents a combo box with multi columns.
    /// </summary>
    public class LorraniaMultiColumnComboBox : LorraniaComboBox
    {
        #region Private Fields

        /// <summary>
        /// Template parts found by OnApplyTemplate; which of them are set depends on the template
        /// shape and IsEditable, so each use checks for null first.
        /// </summary>
        ContentPresenter _controlContentPresenter;
        TextBox _controlTextBox;
        Popup _controlPopup;
        /// <summary>
        /// Created once per instance and moved into the popup by UpdatePopupLayout; its Columns
        /// collection is exposed directly as Columns.
        /// </summary>
        LorraniaDataGrid _controlDataGrid = new LorraniaDataGrid();
        /// <summary>
        /// Saved header and grid line settings, so that turning MultiCheck off can restore what the
        /// grid showed before the automatic text column hid them.
        /// </summary>
        DataGridHeadersVisibility _oldDataGridHeadersVisibility = DataGridHeadersVisibility.All;
        DataGridGridLinesVisibility _oldDataGridGridLinesVisibility;
        /// <summary>
        /// Read-only column built by UpdateCheck for MultiCheck when no columns exist; it is
        /// non-null only while that column sits in Columns.
        /// </summary>
        LorraniaDataGridTextColumn _textColumn;
        /// <summary>
        /// Last accepted text of the editable box, used by the LimitToList logic to roll back
        /// typing that no longer fits an item.
        /// </summary>
        String _oldText = String.Empty;
        /// <summary>
        /// Re-entrancy guard, set around programmatic changes so the selection, check, text and
        /// items-source handlers ignore the events those changes raise.
        /// </summary>
        bool _isProcessing;
        #endregion

        #region Public Properties
        /// <summary>
        /// Only affects typing in the editable text box; the constructor sets it to true, so the
        /// false default here does not apply to new instances.
        /// </summary>
        public static readonly DependencyProperty LimitToListProperty =
                       DependencyProperty.Register("LimitToList", typeof(bool), typeof(LorraniaMultiColumnComboBox),
                       new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        [TypeConverter(typeof(System.ComponentModel.BooleanConverter))]
        public bool LimitToList
        {
            get
            {
                return (bool)GetValue(LimitToListProperty);
            }
            set
            {
                SetValue(LimitToListProperty, value);
            }
        }

        /// <summary>
        /// A change calls UpdateCheck, which shows or hides the grid's check boxes and adds or
        /// removes the automatic text column.
        /// </summary>
        public static readonly DependencyProperty MultiCheckProperty =
                       DependencyProperty.Register("MultiCheck", typeof(bool), typeof(LorraniaMultiColumnComboBox),
                       new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                       OnMultiCheckChanged));

        [TypeConverter(typeof(System.ComponentModel.BooleanConverter))]
        public bool MultiCheck
        {
            get
            {
                return (bool)GetValue(MultiCheckProperty);
            }
            set
            {
                SetValue(MultiCheckProperty, value);
            }
        }

        private static void OnMultiCheckChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LorraniaMultiColumnComboBox sourceControl = d as LorraniaMultiColumnComboBox;
            if (sourceControl != null)
            {
                sourceControl.UpdateCheck();
            }
        }

        private void UpdateCheck()
        {
            // The column count is read before ShowCheck is changed, and both branches test that
            // earlier count.
            int temp = this.Columns.Count;
            if (MultiCheck)
            {
                _controlDataGrid.ShowCheck = true;

                // A second call while the automatic column exists sees a nonzero count, so no
                // duplicate column is added.
                if (temp == 0)
                {
                    // Saved before being hidden, so the else branch can put the caller's settings
                    // back.
                    _oldDataGridHeadersVisibility = _controlDataGrid.HeadersVisibility;
                    _oldDataGridGridLinesVisibility = _controlDataGrid.GridLinesVisibility;
                    _controlDataGrid.HeadersVisibility = DataGridHeadersVisibility.None;
                    _controlDataGrid.GridLinesVisibility = DataGridGridLinesVisibility.None;
                    _textColumn = new LorraniaDataGridTextColumn();
                    _textColumn.ColumnMode = ColumnMode.ReadOnly;
                    // The binding path is taken from DisplayMemberPath at the time of this call; a
                    // later change to DisplayMemberPath does not reach this column.
                    _textColumn.Binding = new Binding(this.DisplayMemberPath);
                    _textColumn.Width = DataGridLength.Auto;

                    this.Columns.Insert(1, _textColumn);
                }
            }
            else
            {
                _controlDataGrid.ShowCheck = false;

                // Settings are restored and the automatic column removed only if it exists and the
                // earlier count was exactly one, so columns added by callers are left in place.
                if (_textColumn != null && temp == 1)
                {
                    _controlDataGrid.HeadersVisibility = _oldDataGridHeadersVisibility;
                    _controlDataGrid.GridLinesVisibility = _oldDataGridGridLinesVisibility;
                    this.Columns.Remove(_textColumn);
                    _textColumn = null;
                }
            }
        }

        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent(
        "Checked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LorraniaMultiColumnComboBox));

        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }

        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent(
       "Unchecked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LorraniaMultiColumnComboBox));

        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }

        /// <summary>
        /// Passes the grid's own checked items list through rather than a copy.
        /// </summary>
        public IList CheckedItems
        {
            get
            {

                IList checkedItems = null;
                if (_controlDataGrid != null)
                {
                    checkedItems = _controlDataGrid.CheckedItems;
                }

                return checkedItems;
            }
        }

        #endregion

        public LorraniaMultiColumnComboBox()
        {
            this.LimitToList = true;
            // The layout is refreshed on each open, so columns or MultiCheck set after the
            // template was applied still take effect.
            this.DropDownOpened += new EventHandler(LorraniaMultiColumnComboBox_DropDownOpened);
            _controlDataGrid.SelectionChanged += new SelectionChangedEventHandler(ControlDataGrid_SelectionChanged);
            _controlDataGrid.MouseLeftButtonUp += new MouseButtonEventHandler(ControlDataGrid_MouseLeftButtonUp);
            _controlDataGrid.Checked += new RoutedEventHandler(ControlDataGrid_Checked);
            _controlDataGrid.Unchecked += new RoutedEventHandler(ControlDataGrid_Unchecked);
        }

        void LorraniaMultiColumnComboBox_DropDownOpened(object sender, EventArgs e)
        {
            this.UpdatePopupLayout();
        }

        /// <summary>
        /// Pushes grid selection back into the combo box unless the change came from
        /// OnSelectionChanged or OnItemsSourceChanged. A change that adds nothing, such as a
        /// cleared grid selection, forces the combo box to its first item. In MultiCheck mode the
        /// clicked row is ignored and the checked rows decide through UpdateSelectedItem.
        /// </summary>
        public void ControlDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_isProcessing)
            {
                return;
            }

            if (e.AddedItems.Count == 0)
            {
                this.SelectedIndex = 0;
            }
            else
            {
                if (MultiCheck)
                {
                    UpdateSelectedItem();
                }
                else
                {
                    this.SelectedItem = e.AddedItems[0];
                }
            }
        }

        /// <summary>
        /// Maps the checked rows to one selection: two checked rows give null, one checked row
        /// gives that row, none gives null.
        /// </summary>
        private void UpdateSelectedItem()
        {
            if (_controlDataGrid.CheckedItems.Count > 1)
            {
                this.SelectedItem = null;
                return;
            }

            if (_controlDataGrid.CheckedItems.Count == 1)
            {
                this.SelectedItem = _controlDataGrid.CheckedItems[0];
                return;
            }

            this.SelectedItem = null;
        }

        /// <summary>
        /// Only acts in MultiCheck mode; otherwise the template shows the selection itself. Several
        /// checked items show the literal "(Multi Values)", and the text box turns read-only so it
        /// cannot be edited into one value. One item is shown as itself, with the content presenter
        /// getting it as both DataContext and Content. None clears the display.
        /// </summary>
        private void UpdateText()
        {
            if (MultiCheck)
            {
                if (_controlDataGrid != null)
                {
                    int checkedItemCount = _controlDataGrid.CheckedItems.Count;
                    if (checkedItemCount > 1)
                    {
                        String text = "(Multi Values)";
                        if (_controlContentPresenter != null)
                        {
                            _controlContentPresenter.DataContext = null;
                            _controlContentPresenter.Content = text;
                        }
                        else if (_controlTextBox != null)
                        {
                            _controlTextBox.IsReadOnly = true;
                            _controlTextBox.Text = text.ToString();
                        }
                    }
                    else if (checkedItemCount == 1)
                    {
                        if (_controlContentPresenter != null)
                        {
                            _controlContentPresenter.DataContext = _controlDataGrid.CheckedItems[0];
                            _controlContentPresenter.Content = _controlDataGrid.CheckedItems[0];
                        }
                        else if (_controlTextBox != null)
                        {
                            _controlTextBox.IsReadOnly = false;
                            _controlTextBox.Text = this.Text;
                        }
                    }
                    else
                    {
                        if (_controlContentPresenter != null)
                        {
                            _controlContentPresenter.DataContext = null;
                            _controlContentPresenter.Content = null;
                        }
                        else if (_controlTextBox != null)
                        {
                            _controlTextBox.IsReadOnly = false;
                            _controlTextBox.Text = String.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A left click that reaches the grid closes the drop-down.
        /// </summary>
        public void ControlDataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.IsDropDownOpen = false;
        }

        /// <summary>
        /// Updates the selection from the checked rows, then raises this control's own Checked
        /// event with the grid's original source.
        /// </summary>
        private void ControlDataGrid_Checked(object sender, RoutedEventArgs e)
        {
            if (_isProcessing)
            {
                return;
            }

            UpdateSelectedItem();

            this.RaiseEvent(new RoutedEventArgs(CheckedEvent, e.OriginalSource));
        }

        private void ControlDataGrid_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_isProcessing)
            {
                return;
            }

            // Same as the checked case; the selection is updated before the Unchecked event, so
            // handlers already see the new SelectedItem.
            UpdateSelectedItem();

            this.RaiseEvent(new RoutedEventArgs(UncheckedEvent, e.OriginalSource));
        }

        /// <summary>
        /// The same collection as the grid's; adding any column here makes UpdatePopupLayout place
        /// the grid in the popup.
        /// </summary>
        public ObservableCollection<DataGridColumn> Columns
        {
            get
            {
                return _controlDataGrid.Columns;
            }
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            if (_isProcessing)
            {
                return;
            }

            // The flag keeps the base handling and the grid reset from echoing selection changes
            // back through the handlers above.
            _isProcessing = true;

            base.OnItemsSourceChanged(oldValue, newValue);

            SetDataGridBinding();
            // Clears the grid's selection after rebinding, so no row stays selected from the old
            // source.
            _controlDataGrid.SelectedIndex = -1;

            _isProcessing = false;
        }

        private void SetDataGridBinding()
        {
            // Clearing first makes the grid rebuild its items even when the same source instance
            // is set again.
            _controlDataGrid.ItemsSource = null;
            _controlDataGrid.ItemsSource = this.ItemsSource;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts are found by fixed child indices in three shapes: a root Grid whose
            // first child is a Border (popup at index 1, editor parts inside the border's grid), a
            // root Grid without that Border (popup at 0, editor part at 2), or a root Border. In
            // any other layout the fields stay null and the features that need them do nothing.
            Grid grid = VisualTreeHelper.GetChild(this, 0) as Grid;
            if (grid != null)
            {
                //not working with editor template but will work with fuse template.
                Border border = grid.Children[0] as Border;
                if (border != null)
                {
                    _controlPopup = grid.Children[1] as Popup;
                    grid = border.Child as Grid;
                    if (grid != null)
                    {
                        if (this.IsEditable)
                        {
                            _controlTextBox = grid.Children[0] as TextBox;
                        }
                        else
                        {
                            _controlContentPresenter = grid.Children[1] as ContentPresenter; //for fuse template.
                        }
                    }
                }
                else
                {
                    _controlPopup = grid.Children[0] as Popup;
                    if (this.IsEditable)
                    {
                        _controlTextBox = grid.Children[2] as TextBox;
                    }
                    else
                    {
                        _controlContentPresenter = grid.Children[2] as ContentPresenter; //for fuse template.
                    }
                }
            }
            else
            {
                // Root Border shape: its Grid holds a Decorator wrapping the popup at index 0, and
                // a DockPanel at index 2 when editable or at index 1 when not.
                Border border = VisualTreeHelper.GetChild(this, 0) as Border;
                if (border != null)
                {
                    grid = border.Child as Grid;
                    if (grid != null)
                    {
                        Decorator decorator = grid.Children[0] as Decorator;
                        if (decorator != null)
                        {
                            _controlPopup = decorator.Child as Popup;
                        }

                        if (this.IsEditable)
                        {
                            DockPanel dockPanel = grid.Children[2] as DockPanel;
                            if (dockPanel != null)
                            {
                                _controlTextBox = dockPanel.Children[1] as TextBox; //for default template.
                            }
                        }
                        else
                        {
                            DockPanel dockPanel = grid.Children[1] as DockPanel;
                            if (dockPanel != null)
                            {
                                Border innerBorder = dockPanel.Children[1] as Border;
                                if (innerBorder != null)
                                {
                                    _controlContentPresenter = innerBorder.Child as ContentPresenter; //for default template.
                                }
                            }
                        }
                    }

                }
            }

            if (_controlTextBox != null)
            {
                // Removing the handler first stops repeated template applications from attaching
                // it twice.
                _controlTextBox.SelectionChanged -= ControlTextBox_SelectionChanged;
                _controlTextBox.SelectionChanged += ControlTextBox_SelectionChanged;
            }

            UpdatePopupLayout();
        }

        /// <summary>
        /// Only when there are columns or MultiCheck is on does it put the grid into the popup,
        /// inside a Decorator then a Border; otherwise the template's own list stays. UpdateCheck
        /// and UpdateText run whenever the popup was found.
        /// </summary>
        public void UpdatePopupLayout()
        {
            if (_controlPopup != null)
            {
                if (this.Columns.Count > 0 || this.MultiCheck)
                {
                    Decorator decorator = _controlPopup.Child as Decorator; //for fuse template.
                    if (decorator != null)
                    {
                        Border innerBorder = decorator.Child as Border;
                        if (innerBorder != null)
                        {
                            if (innerBorder.Child != _controlDataGrid)
                            {
                                innerBorder.Child = _controlDataGrid;
                            }
                        }
                    }
                }

                UpdateCheck();
                UpdateText();
            }
        }

        /// <summary>
        /// Runs on every selection change in the editable box when LimitToList is on. If an item is
        /// selected and the text is not a prefix of _oldText, the text is accepted as the new
        /// _oldText. If it is a prefix, for example "App" against "Apple" with the caret at 3,
        /// "Apple" comes back with characters 3 to 5 selected.
        /// </summary>
        private void ControlTextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (_isProcessing)
            {
                return;
            }

            if (!this.IsEditable)
            {
                return;
            }
            if (!this.LimitToList)
            {
                return;
            }

            TextBox textBox = sender as TextBox;
            if (textBox.Text.Length > 0)
            {
                if (this.SelectedItem != null)
                {
                    if (!this.Text.Equals(_oldText))
                    {
                        if (!_oldText.StartsWith(this.Text))
                        {
                            _oldText = this.Text;
                        }
                        else
                        {
                            // Assigning Text and moving the selection raise SelectionChanged
                            // again, so the flag stops this handler from running on its own
                            // changes.
                            _isProcessing = true;
                            int index = textBox.SelectionStart;
                            this.Text = _oldText;
                            textBox.SelectionStart = index;
                            textBox.SelectionLength = textBox.Text.Length - index;
                            _isProcessing = false;
                        }
                    }
                }
                else
                {
                    // With no matching item, the last typed character is undone: for example, with
                    // _oldText "App", typing "Appx" leaves the caret at 4, index becomes 3, and
                    // the text goes back to "App" with the caret at 3.
                    _isProcessing = true;
                    int index = textBox.SelectionStart;
                    if (index > 0)
                    {
                        index--;
                    }
                    this.Text = _oldText;
                    textBox.SelectionStart = index;
                    textBox.SelectionLength = textBox.Text.Length - index;
                    _isProcessing = false;
                }
            }
        }

        /// <summary>
        /// Combo box selection drives the shown text and the grid's selected row. While the flag is
        /// set, even the base handler is skipped, so the control's SelectionChanged event is not
        /// raised for those changes.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Prevents LorraniaDataGrid.SelectionChanged event recall.
            if (_isProcessing)
            {
                return;
            }

            base.OnSelectionChanged(e);

            UpdateText();

            _isProcessing = true;
            _controlDataGrid.SelectedItem = this.SelectedItem;
            _isProcessing = false;
        }

        public void CheckItem(object item)
        {
            // Checking goes through the grid, which owns the checked state read by CheckedItems.
            _controlDataGrid.CheckItem(item);
        }

        public void UncheckItem(object item)
        {
            _controlDataGrid.UncheckItem(item);
        }

        /// <summary>
        /// Sort items.
        /// </summary>
        /// <param name="sortBy">Column cell data field.</param>
        /// <param name="sortDirection">List sorted direction.</param>
        public override void Sort(string sortBy, ListSortDirection sortDirection)
        {
            // With columns, the grid's rows are sorted; without them, the base combo box list is
            // sorted.
            if (this.Columns.Count > 0)
            {
                _controlDataGrid.Sort(sortBy, sortDirection); //DataGrid sorting
            }
            else
            {
                base.Sort(sortBy, sortDirection); //ComboBox sorting
            }
        }
    }

}
