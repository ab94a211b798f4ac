/*
 * Defines a DataGrid column whose cells are LorraniaComboBox controls, with the column's Binding
 * bound to SelectedItem. Items come from ItemsSource when it is set. Otherwise the SetItemsSource
 * delegate fills each combo box and receives the row's data item, so each row can have its own
 * list. Items are sorted ascending by DisplayMemberPath. PrepareCellForEdit records the selected
 * item, and CommitCellEdit pushes the selection and raises CellValueChanged only when the
 * selection differs from that item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Data;
using System.Collections;

namespace Lorrania.Controls
{
    /// <summary>
    /// Bound DataGrid column supporting LorraniaComboBox.
    /// </summary>
    public class LorraniaDataGridComboBoxColumn : LorraniaDataGridBoundColumn
    {
        #region Public Properties

        /// <summary>
        /// A list shared by every row; when it is set, it takes precedence over SetItemsSource.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
          "ItemsSource",
          typeof(IEnumerable),
          typeof(LorraniaDataGridComboBoxColumn),
          new UIPropertyMetadata(null));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.Register(
          "DisplayMemberPath",
          typeof(string),
          typeof(LorraniaDataGridComboBoxColumn),
          new UIPropertyMetadata(null));

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        /// <summary>
        /// A callback that gets each new combo box and its row's data item. It is used only when
        /// ItemsSource is null and is expected to fill the box's items itself.
        /// </summary>
        public static readonly DependencyProperty SetItemsSourceProperty = DependencyProperty.Register(
          "SetItemsSource",
          typeof(SetItemsSourceDelegate),
          typeof(LorraniaDataGridComboBoxColumn),
          new UIPropertyMetadata(null));

        public SetItemsSourceDelegate SetItemsSource
        {
            get { return (SetItemsSourceDelegate)GetValue(SetItemsSourceProperty); }
            set { SetValue(SetItemsSourceProperty, value); }
        }

        #endregion

        #region Data

        /// <summary>
        /// The SelectedItem captured in PrepareCellForEdit, used by CommitCellEdit to detect a
        /// change.
        /// </summary>
        private object _originalValue;
        private bool _isProcessing;

        #endregion

        #region Constructor

        public LorraniaDataGridComboBoxColumn()
            : base()
        {
        }

        #endregion

        #region DataGridTextColumn

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            _isProcessing = true;
            LorraniaComboBox LorraniaComboBox = new LorraniaComboBox();
            LorraniaComboBox.Style = this.GetEditingElementStyle();
            LorraniaComboBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            LorraniaComboBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            LorraniaComboBox.VerticalAlignment = VerticalAlignment.Stretch;

            // If neither ItemsSource nor SetItemsSource is set, the combo box gets no items
            // source.
            if (ItemsSource != null)
                LorraniaComboBox.SetValue(ItemsControl.ItemsSourceProperty, ItemsSource);
            else if (SetItemsSource != null)
                SetItemsSource(LorraniaComboBox, dataItem);

            LorraniaComboBox.SetValue(ItemsControl.DisplayMemberPathProperty, DisplayMemberPath);
            // The sort is added after the items are assigned, so it applies to whatever source was
            // chosen, and it uses the same property path as the displayed text.
            LorraniaComboBox.Items.SortDescriptions.Add(new SortDescription(LorraniaComboBox.DisplayMemberPath, ListSortDirection.Ascending));

            if (this.Binding != null)
            {
                // The selection is two-way through the column's Binding; with no Binding, any
                // existing SelectedItem binding is removed.
                BindingOperations.SetBinding(LorraniaComboBox, System.Windows.Controls.Primitives.Selector.SelectedItemProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(LorraniaComboBox, System.Windows.Controls.Primitives.Selector.SelectedItemProperty);
            }

            // Only editing boxes subscribe, so closing the drop-down while editing moves focus
            // forward to the next element.
            LorraniaComboBox.DropDownClosed += ComboBox_DropDownClosed;
            
            _isProcessing = false;

            return LorraniaComboBox;
        }

        private void ComboBox_DropDownClosed(object sender, System.EventArgs e)
        {
            LorraniaComboBox lorraniaComboBox = sender as LorraniaComboBox;

            if (lorraniaComboBox != null)
            {
                // Moving focus out of the combo box advances keyboard entry to the next element.
                lorraniaComboBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// If EditingElementStyle is null, an empty LorraniaComboBox style is used, and the chosen
        /// style is sealed before use.
        /// </summary>
        private Style GetEditingElementStyle()
        {
            Style style = this.EditingElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaComboBox));
            }
            style.Seal();
            return style;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            _isProcessing = true;
            cell.IsEnabled = this.IsEnabled;
            LorraniaComboBox LorraniaComboBox = new LorraniaComboBox();
            LorraniaComboBox.Style = this.GetElementStyle();
            // Display cells share the items, sorting and binding setup of editing cells, but they
            // are read-only in ColumnMode.ReadOnly and have no drop-down focus handler.
            LorraniaComboBox.IsReadOnly = this.ColumnMode == ColumnMode.ReadOnly;
            LorraniaComboBox.EnterKeyBehavior = EnterKeyBehavior.NextControl;
            LorraniaComboBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            LorraniaComboBox.VerticalAlignment = VerticalAlignment.Stretch;

            if (ItemsSource != null)
                LorraniaComboBox.SetValue(ItemsControl.ItemsSourceProperty, ItemsSource);
            else if (SetItemsSource != null) 
                SetItemsSource(LorraniaComboBox, dataItem);

            LorraniaComboBox.SetValue(ItemsControl.DisplayMemberPathProperty, DisplayMemberPath);
            LorraniaComboBox.Items.SortDescriptions.Add(new SortDescription(LorraniaComboBox.DisplayMemberPath, ListSortDirection.Ascending));

            if (this.Binding != null)
            {
                BindingOperations.SetBinding(LorraniaComboBox, System.Windows.Controls.Primitives.Selector.SelectedItemProperty, this.Binding);
            }
            else
            {
                BindingOperations.ClearBinding(LorraniaComboBox, System.Windows.Controls.Primitives.Selector.SelectedItemProperty);
            }

            _isProcessing = false;

            return LorraniaComboBox;
        }

        /// <summary>
        /// Uses ElementStyle, or an empty LorraniaComboBox style if none is set, and seals it.
        /// </summary>
        private Style GetElementStyle()
        {
            Style style = this.ElementStyle;
            if (style == null)
            {
                style = new Style(typeof(LorraniaComboBox));
            }
            style.Seal();
            return style;
        }

        /// <summary>
        /// Unlike the text-box columns, this returns the selected item itself, so the DataGrid
        /// gives CancelCellEdit the original object.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = null;
            LorraniaComboBox LorraniaComboBox = editingElement as LorraniaComboBox;

            if (LorraniaComboBox != null)
            {
                LorraniaComboBox.Focus();

                _originalValue = LorraniaComboBox.SelectedItem;                
                originalValue = _originalValue;
            }

            return originalValue;
        }

        /// <summary>
        /// Updates cell's ComboBox bindings once the user commits his editing.
        /// </summary>
        /// <param name="editingElement"></param>
        /// <returns>
        /// Returns true if no validation error occurred.
        /// </returns>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            bool isCommitted = true;

            LorraniaComboBox LorraniaComboBox = editingElement as LorraniaComboBox;
            if (LorraniaComboBox != null)
            {
                object selectedItem = LorraniaComboBox.SelectedItem;
                // This is an object comparison; if the same item is still selected, nothing is
                // pushed and the result stays true.
                if (selectedItem != this._originalValue)
                {
                    // Only the binding is pushed here, since SelectedItem already holds the user's
                    // choice.
                    BindingExpression be = LorraniaComboBox.GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedItemProperty);
                    if (be != null)
                    {
                        be.UpdateSource();
                    }

                    isCommitted = !Validation.GetHasError(LorraniaComboBox);

                    if(isCommitted)
                    {
                       LorraniaDataGrid lorraniaDataGridOwner = this.DataGridOwner as LorraniaDataGrid;
                       // If the column belongs to a grid that is not a LorraniaDataGrid, the
                       // commit still succeeds but no event is raised.
                       if (lorraniaDataGridOwner != null)
                       {
                           lorraniaDataGridOwner.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
                       }
                    }
                }
            }
            return isCommitted;
        }
        #endregion
    }
}
