/*
 * The data grid of the screens. Its columns raise CellValueChanged when an edit of a cell changes
 * the value. ShowButtons adds a buttons column (once) whose header holds an Add button and whose
 * rows hold the Edit, Delete, View and custom buttons asked for; a row button selects its row and
 * then raises the grid's Edit, Delete, View or CustomN event. ShowCheck puts a check box column
 * first, bound to the IsChecked flag of the business objects shown; CheckedItems are the shown
 * objects whose flag is set, and Checked/Unchecked report a click on a check box. The user's column
 * order is saved per screen and grid name by SaveUserPreferences and applied by LoadUserPreferences.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CysaVio;
using Lorrania.BusinessObjects;

namespace Lorrania.Controls
{
    public class LorraniaDataGrid : DataGrid
    {
        #region Events

        public static readonly RoutedEvent CellValueChangedEvent = Register("CellValueChanged");
        public static readonly RoutedEvent AddEvent = Register("Add");
        public static readonly RoutedEvent EditEvent = Register("Edit");
        public static readonly RoutedEvent DeleteEvent = Register("Delete");
        public static readonly RoutedEvent ViewEvent = Register("View");
        public static readonly RoutedEvent Custom1Event = Register("Custom1");
        public static readonly RoutedEvent Custom2Event = Register("Custom2");
        public static readonly RoutedEvent Custom3Event = Register("Custom3");
        public static readonly RoutedEvent CheckedEvent = Register("Checked");
        public static readonly RoutedEvent UncheckedEvent = Register("Unchecked");

        private static RoutedEvent Register(string name)
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LorraniaDataGrid));
        }

        public event RoutedEventHandler CellValueChanged { add { AddHandler(CellValueChangedEvent, value); } remove { RemoveHandler(CellValueChangedEvent, value); } }
        public event RoutedEventHandler Add { add { AddHandler(AddEvent, value); } remove { RemoveHandler(AddEvent, value); } }
        public event RoutedEventHandler Edit { add { AddHandler(EditEvent, value); } remove { RemoveHandler(EditEvent, value); } }
        public event RoutedEventHandler Delete { add { AddHandler(DeleteEvent, value); } remove { RemoveHandler(DeleteEvent, value); } }
        public event RoutedEventHandler View { add { AddHandler(ViewEvent, value); } remove { RemoveHandler(ViewEvent, value); } }
        public event RoutedEventHandler Custom1 { add { AddHandler(Custom1Event, value); } remove { RemoveHandler(Custom1Event, value); } }
        public event RoutedEventHandler Custom2 { add { AddHandler(Custom2Event, value); } remove { RemoveHandler(Custom2Event, value); } }
        public event RoutedEventHandler Custom3 { add { AddHandler(Custom3Event, value); } remove { RemoveHandler(Custom3Event, value); } }
        public event RoutedEventHandler Checked { add { AddHandler(CheckedEvent, value); } remove { RemoveHandler(CheckedEvent, value); } }
        public event RoutedEventHandler Unchecked { add { AddHandler(UncheckedEvent, value); } remove { RemoveHandler(UncheckedEvent, value); } }

        #endregion

        private LorraniaDataGridButtonsColumn _buttonsColumn;
        private LorraniaDataGridCheckBoxColumn _checkColumn;

        /// <summary>
        /// Values a screen keeps with the grid.
        /// </summary>
        public string VariableOne { get; set; }

        public string VariableTwo { get; set; }

        #region Buttons

        public void ShowButtons(bool showAdd, bool showEdit, bool showDelete)
        {
            ShowButtons(showAdd, showEdit, showDelete, false);
        }

        public void ShowButtons(bool showAdd, bool showEdit, bool showDelete, bool showView)
        {
            ShowButtons(showAdd, showEdit, showDelete, showView, false, false, false, null, null, null, null, null, null);
        }

        /// <summary>
        /// A custom button shows its icon when it has one, else its tooltip text.
        /// </summary>
        public void ShowButtons(bool showAdd, bool showEdit, bool showDelete, bool showView,
            bool showCustom1, bool showCustom2, bool showCustom3,
            string custom1ToolTip, string custom2ToolTip, string custom3ToolTip,
            System.Uri custom1Icon, System.Uri custom2Icon, System.Uri custom3Icon)
        {
            if (_buttonsColumn == null)
                _buttonsColumn = new LorraniaDataGridButtonsColumn { Width = DataGridLength.Auto };

            _buttonsColumn.ShowAddButton = showAdd;
            _buttonsColumn.ShowEditButton = showEdit;
            _buttonsColumn.ShowDeleteButton = showDelete;
            _buttonsColumn.ShowViewButton = showView;
            _buttonsColumn.ShowCustom1Button = showCustom1;
            _buttonsColumn.ShowCustom2Button = showCustom2;
            _buttonsColumn.ShowCustom3Button = showCustom3;
            _buttonsColumn.CustomToolTips = new[] { custom1ToolTip, custom2ToolTip, custom3ToolTip };
            _buttonsColumn.CustomIcons = new[] { custom1Icon, custom2Icon, custom3Icon };
            _buttonsColumn.Visibility = showAdd || showEdit || showDelete || showView || showCustom1 || showCustom2 || showCustom3
                ? Visibility.Visible : Visibility.Collapsed;

            if (!Columns.Contains(_buttonsColumn))
                Columns.Add(_buttonsColumn);
        }

        /// <summary>
        /// Gives the keyboard focus to the Add button of the buttons column, or to the grid when
        /// there is none.
        /// </summary>
        public void AddButtonFocus()
        {
            Button addButton = _buttonsColumn != null ? _buttonsColumn.Header as Button : null;
            if (addButton == null || !addButton.Focus())
                Focus();
        }

        #endregion

        #region Check

        public bool ShowCheck
        {
            get { return _checkColumn != null && Columns.Contains(_checkColumn); }
            set
            {
                if (value && !ShowCheck)
                {
                    if (_checkColumn == null)
                    {
                        _checkColumn = new LorraniaDataGridCheckBoxColumn { Binding = new Binding("IsChecked"), Width = DataGridLength.Auto };
                        _checkColumn.Checked += (sender, e) => OnCheckBoxClicked(sender, true);
                        _checkColumn.Unchecked += (sender, e) => OnCheckBoxClicked(sender, false);
                    }
                    Columns.Insert(0, _checkColumn);
                }
                else if (!value && ShowCheck)
                {
                    Columns.Remove(_checkColumn);
                }
            }
        }

        public IList CheckedItems
        {
            get { return Items.OfType<BusinessEntityBase>().Where(item => item.IsChecked).ToList(); }
        }

        public void CheckItem(object item)
        {
            SetChecked(item, true);
        }

        public void UncheckItem(object item)
        {
            SetChecked(item, false);
        }

        private void SetChecked(object item, bool isChecked)
        {
            BusinessEntityBase entity = item as BusinessEntityBase;
            if (entity == null)
                return;

            entity.IsChecked = isChecked;
            Items.Refresh();
        }

        /// <summary>
        /// The flag is set from the check box before the event, so CheckedItems already holds the
        /// change when the handlers read it.
        /// </summary>
        private void OnCheckBoxClicked(object sender, bool isChecked)
        {
            FrameworkElement checkBox = sender as FrameworkElement;
            BusinessEntityBase entity = checkBox != null ? checkBox.DataContext as BusinessEntityBase : null;
            if (entity != null)
                entity.IsChecked = isChecked;

            RaiseEvent(new RoutedEventArgs(isChecked ? CheckedEvent : UncheckedEvent, sender));
        }

        #endregion

        #region Rows and cells

        /// <summary>
        /// True while a cell of the current row is being edited.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                DataGridRow row = ItemContainerGenerator.ContainerFromItem(CurrentItem) as DataGridRow;
                return row != null && row.IsEditing;
            }
        }

        /// <summary>
        /// The row of the item at index, brought into view first so that it exists.
        /// </summary>
        public DataGridRow GetRow(int index)
        {
            if (index < 0 || index >= Items.Count)
                return null;

            DataGridRow row = ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            if (row == null)
            {
                ScrollIntoView(Items[index]);
                UpdateLayout();
                row = ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            }
            return row;
        }

        public DataGridCell GetCell(int rowIndex, int columnIndex)
        {
            DataGridRow row = GetRow(rowIndex);
            if (row == null || columnIndex < 0 || columnIndex >= Columns.Count)
                return null;

            FrameworkElement content = Columns[columnIndex].GetCellContent(row);
            if (content == null)
            {
                ScrollIntoView(row.Item, Columns[columnIndex]);
                content = Columns[columnIndex].GetCellContent(row);
            }
            return content != null ? content.Parent as DataGridCell : null;
        }

        /// <summary>
        /// Sorts the view of the items by one property, replacing any earlier sort.
        /// </summary>
        public void Sort(string sortBy, ListSortDirection sortDirection)
        {
            Items.SortDescriptions.Clear();
            Items.SortDescriptions.Add(new SortDescription(sortBy, sortDirection));
            Items.Refresh();
        }

        #endregion

        #region User preferences

        private static string PreferencesFilePath
        {
            get { return Path.Combine(ZalteVex.DIR_USER_DOCUMENTS, "GridPreferences.txt"); }
        }

        /// <summary>
        /// The screen (the nearest LorraniaUserControl holding the grid) and the grid's name.
        /// </summary>
        private string PreferencesKey
        {
            get
            {
                DependencyObject parent = this;
                while (parent != null && !(parent is LorraniaUserControl))
                    parent = LogicalTreeHelper.GetParent(parent) ?? System.Windows.Media.VisualTreeHelper.GetParent(parent);

                return (parent != null ? parent.GetType().FullName : string.Empty) + "." + Name;
            }
        }

        /// <summary>
        /// Puts the columns in the order the user left them; a saved order for another number of
        /// columns is ignored.
        /// </summary>
        public void LoadUserPreferences()
        {
            int[] displayIndexes = LorraniaGridPreferences.Load(PreferencesFilePath, PreferencesKey);
            if (displayIndexes == null || !displayIndexes.OrderBy(i => i).SequenceEqual(Enumerable.Range(0, Columns.Count)))
                return;

            // Placing the columns by rising display index moves only columns not yet placed.
            for (int displayIndex = 0; displayIndex < Columns.Count; displayIndex++)
                Columns[System.Array.IndexOf(displayIndexes, displayIndex)].DisplayIndex = displayIndex;
        }

        public void SaveUserPreferences()
        {
            LorraniaGridPreferences.Save(PreferencesFilePath, PreferencesKey, Columns.Select(column => column.DisplayIndex).ToArray());
        }

        #endregion
    }
}
