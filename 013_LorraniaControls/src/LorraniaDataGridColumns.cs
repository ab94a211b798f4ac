/*
 * The text, check box, integer and buttons columns of LorraniaDataGrid, and the header content the
 * screens give their columns. Like the other LorraniaDataGrid*Column classes, an edit that changes
 * a cell's value is pushed to the source on commit and raises the grid's CellValueChanged with the
 * column as source. The check box column's check boxes work without entering edit mode (unless the
 * column is read-only) and pass their Checked and Unchecked events to the column's handlers. The
 * buttons column shows, in its header, an Add button and, in each row, the buttons its ShowXButton
 * settings turn on; see LorraniaDataGrid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Lorrania.Resources;

namespace Lorrania.Controls
{
    /// <summary>
    /// Builds the cells of LorraniaDataGrid's columns, all derived from
    /// LorraniaDataGridBoundColumn, whose Binding, IsEnabled, IsReadOnly and ColumnMode they read.
    /// The text and number columns record the value at PrepareCellForEdit and compare it in
    /// CommitCellEdit, so an edit that leaves the value as it was neither updates the source nor
    /// raises CellValueChanged. The check box and buttons columns return the same element for
    /// display and edit mode. The buttons column binds each button's visibility to its Show
    /// properties, while icons, tooltips and captions are read only when a row's cells are
    /// generated.
    /// </summary>
    public class LorraniaDataGridColumnHeader : ContentControl
    {
        public LorraniaDataGridColumnHeader(string header)
        {
            Content = header;
        }
    }

    public class LorraniaDataGridTextColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// Text at the start of the current edit. There is one field per column, so it holds the
        /// cell being edited.
        /// </summary>
        private string _originalText;

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The cell takes the column's IsEnabled when its element is generated.
            cell.IsEnabled = IsEnabled;
            TextBlock textBlock = new TextBlock { Margin = new Thickness(2, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            // The one Binding object is shared by every cell, and each cell resolves it against
            // its own row's data context. Without a Binding the text block stays empty.
            if (Binding != null)
                BindingOperations.SetBinding(textBlock, TextBlock.TextProperty, Binding);
            return textBlock;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            LorraniaTextBox textBox = new LorraniaTextBox { BorderThickness = new Thickness(0) };
            if (Binding != null)
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, Binding);
            return textBox;
        }

        /// <summary>
        /// A typed key replaces the text; otherwise the whole text is selected.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            TextBox textBox = editingElement as TextBox;
            // A null return is what DataGrid later passes to CancelCellEdit as the unedited value.
            if (textBox == null)
                return null;

            textBox.Focus();
            _originalText = textBox.Text;
            // The edit began by typing a character: the typed text replaces the old text and the
            // caret goes after it. For example, typing "7" into a cell showing "120" leaves "7"
            // with the caret at position 1.
            TextCompositionEventArgs textArgs = editingEventArgs as TextCompositionEventArgs;
            if (textArgs != null)
            {
                textBox.Text = textArgs.Text;
                textBox.Select(textArgs.Text.Length, 0);
            }
            else
            {
                textBox.SelectAll();
            }
            // DataGrid hands this value back to CancelCellEdit if the edit is cancelled.
            return _originalText;
        }

        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            TextBox textBox = editingElement as TextBox;
            // An unchanged text, or an element that is not a TextBox, counts as committed without
            // touching the source or raising an event.
            if (textBox == null || textBox.Text == _originalText)
                return true;

            BindingExpression expression = textBox.GetBindingExpression(TextBox.TextProperty);
            if (expression != null)
                expression.UpdateSource();

            // A validation error raised by UpdateSource makes the commit fail, which keeps the
            // cell in edit mode and suppresses CellValueChanged.
            bool committed = !Validation.GetHasError(textBox);
            LorraniaDataGrid grid = DataGridOwner as LorraniaDataGrid;
            // The column is the event's source, so handlers can tell which column changed.
            if (committed && grid != null)
                grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
            return committed;
        }
    }

    public class LorraniaDataGridCheckBoxColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// These handlers are attached to each check box when it is generated. Handlers added later
        /// do not reach check boxes that already exist.
        /// </summary>
        public event RoutedEventHandler Checked;

        public event RoutedEventHandler Unchecked;

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = IsEnabled;
            // IsEnabled follows IsReadOnly, so a read-only column's check boxes ignore clicks even
            // though they are shown outside edit mode.
            CheckBox checkBox = new CheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                IsEnabled = !IsReadOnly
            };
            if (Binding != null)
                BindingOperations.SetBinding(checkBox, CheckBox.IsCheckedProperty, Binding);
            if (Checked != null)
                checkBox.Checked += Checked;
            if (Unchecked != null)
                checkBox.Unchecked += Unchecked;
            return checkBox;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // Edit mode reuses the display element, so the check box looks and acts the same
            // whether or not the row is being edited.
            return GenerateElement(cell, dataItem);
        }
    }

    /// <summary>
    /// Base of the columns that edit a number in a LorraniaDecimalTextBox of type TBox, shown in
    /// that box in display mode too.
    /// </summary>
    public abstract class LorraniaDataGridNumberColumn<TBox> : LorraniaDataGridBoundColumn where TBox : LorraniaDecimalTextBox, new()
    {
        /// <summary>
        /// Value before the edit, compared with Equals against the value after UpdateValue when the
        /// edit is committed.
        /// </summary>
        private object _originalValue;

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            cell.IsEnabled = IsEnabled;
            TBox textBox = CreateBox();
            // The display element is itself a box. It is made read-only only when the column's
            // mode is ReadOnly.
            textBox.IsReadOnly = ColumnMode == ColumnMode.ReadOnly;
            return textBox;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // The editing box is not made read-only, whatever the column mode.
            return CreateBox();
        }

        private TBox CreateBox()
        {
            TBox textBox = new TBox
            {
                EnterKeyBehavior = EnterKeyBehavior.NextControl,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };
            // Both the display and editing boxes bind the column's Binding to ValueProperty, not
            // to Text.
            if (Binding != null)
                BindingOperations.SetBinding(textBox, LorraniaDecimalTextBox.ValueProperty, Binding);
            return textBox;
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            TBox textBox = editingElement as TBox;
            if (textBox == null)
                return null;

            textBox.Focus();
            // The recorded Value is used for the change check, while the returned text is what
            // DataGrid passes to CancelCellEdit.
            _originalValue = textBox.Value;
            string text = textBox.Text;
            TextCompositionEventArgs textArgs = editingEventArgs as TextCompositionEventArgs;
            if (textArgs != null)
            {
                textBox.Text = textArgs.Text;
                textBox.Select(textArgs.Text.Length, 0);
            }
            else
            {
                textBox.SelectAll();
            }
            return text;
        }

        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            TBox textBox = editingElement as TBox;
            if (textBox == null)
                return true;

            // Value is read only after UpdateValue. When it equals the value from the start of the
            // edit, the edit counts as committed with no source update and no event.
            textBox.UpdateValue();
            if (Equals(textBox.Value, _originalValue))
                return true;

            BindingExpression expression = textBox.GetBindingExpression(LorraniaDecimalTextBox.ValueProperty);
            if (expression != null)
                expression.UpdateSource();

            bool committed = !Validation.GetHasError(textBox);
            LorraniaDataGrid grid = DataGridOwner as LorraniaDataGrid;
            if (committed && grid != null)
                grid.RaiseEvent(new RoutedEventArgs(LorraniaDataGrid.CellValueChangedEvent, this));
            return committed;
        }
    }

    public class LorraniaDataGridIntegerColumn : LorraniaDataGridNumberColumn<LorraniaIntegerTextBox>
    {
    }

    public class LorraniaDataGridIntegerQuantityColumn : LorraniaDataGridNumberColumn<LorraniaIntegerQuantityTextBox>
    {
    }

    public class LorraniaDataGridButtonsColumn : LorraniaDataGridBoundColumn
    {
        /// <summary>
        /// Every Show property defaults to false, so a new column shows no buttons until
        /// ShowButtons or the screen sets them.
        /// </summary>
        public static readonly DependencyProperty ShowAddButtonProperty = RegisterShow("ShowAddButton");
        public static readonly DependencyProperty ShowEditButtonProperty = RegisterShow("ShowEditButton");
        public static readonly DependencyProperty ShowDeleteButtonProperty = RegisterShow("ShowDeleteButton");
        public static readonly DependencyProperty ShowViewButtonProperty = RegisterShow("ShowViewButton");
        public static readonly DependencyProperty ShowCustom1ButtonProperty = RegisterShow("ShowCustom1Button");
        public static readonly DependencyProperty ShowCustom2ButtonProperty = RegisterShow("ShowCustom2Button");
        public static readonly DependencyProperty ShowCustom3ButtonProperty = RegisterShow("ShowCustom3Button");

        private static DependencyProperty RegisterShow(string name)
        {
            return DependencyProperty.Register(name, typeof(bool), typeof(LorraniaDataGridButtonsColumn), new FrameworkPropertyMetadata(false));
        }

        public LorraniaDataGridButtonsColumn()
        {
            // The header holds the Add button. With no data item, its click selects no row and
            // raises AddEvent with the button as source.
            Header = CreateButton(LorraniaGUILanguage.GetGUIText("Common", "Add"), null, ShowAddButtonProperty, LorraniaDataGrid.AddEvent, null);
        }

        public bool ShowAddButton { get { return (bool)GetValue(ShowAddButtonProperty); } set { SetValue(ShowAddButtonProperty, value); } }
        public bool ShowEditButton { get { return (bool)GetValue(ShowEditButtonProperty); } set { SetValue(ShowEditButtonProperty, value); } }
        public bool ShowDeleteButton { get { return (bool)GetValue(ShowDeleteButtonProperty); } set { SetValue(ShowDeleteButtonProperty, value); } }
        public bool ShowViewButton { get { return (bool)GetValue(ShowViewButtonProperty); } set { SetValue(ShowViewButtonProperty, value); } }
        public bool ShowCustom1Button { get { return (bool)GetValue(ShowCustom1ButtonProperty); } set { SetValue(ShowCustom1ButtonProperty, value); } }
        public bool ShowCustom2Button { get { return (bool)GetValue(ShowCustom2ButtonProperty); } set { SetValue(ShowCustom2ButtonProperty, value); } }
        public bool ShowCustom3Button { get { return (bool)GetValue(ShowCustom3ButtonProperty); } set { SetValue(ShowCustom3ButtonProperty, value); } }

        /// <summary>
        /// The text of the first custom button, when it has no icon.
        /// </summary>
        public string Custom1Caption { get; set; }

        public Style Custom1Style { get; set; }

        /// <summary>
        /// Slots 0 to 2 belong to Custom1 to Custom3, and ShowButtons replaces the arrays as a
        /// whole. Rows already generated keep the icons and tooltips they were built with.
        /// </summary>
        internal string[] CustomToolTips = new string[3];

        internal Uri[] CustomIcons = new Uri[3];

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // A panel is built for each row. Buttons whose Show property is false stay in the
            // panel, collapsed.
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(CreateButton(LorraniaGUILanguage.GetGUIText("Common", "Edit"), null, ShowEditButtonProperty, LorraniaDataGrid.EditEvent, dataItem));
            panel.Children.Add(CreateButton(LorraniaGUILanguage.GetGUIText("Common", "Delete"), null, ShowDeleteButtonProperty, LorraniaDataGrid.DeleteEvent, dataItem));
            panel.Children.Add(CreateButton(LorraniaGUILanguage.GetGUIText("Common", "View"), null, ShowViewButtonProperty, LorraniaDataGrid.ViewEvent, dataItem));

            DependencyProperty[] showCustom = { ShowCustom1ButtonProperty, ShowCustom2ButtonProperty, ShowCustom3ButtonProperty };
            RoutedEvent[] customEvents = { LorraniaDataGrid.Custom1Event, LorraniaDataGrid.Custom2Event, LorraniaDataGrid.Custom3Event };
            for (int i = 0; i < 3; i++)
            {
                // An icon wins and is shown at 16 by 16. Otherwise the first button uses
                // Custom1Caption when set, and each other button shows its tooltip text. For
                // example, Custom2 with tooltip "Copy" and no icon shows the text "Copy".
                object content = CustomIcons[i] != null
                    ? new Image { Source = new BitmapImage(CustomIcons[i]), Width = 16, Height = 16 }
                    : (object)(i == 0 && Custom1Caption != null ? Custom1Caption : CustomToolTips[i]);
                Button button = CreateButton(content, CustomToolTips[i], showCustom[i], customEvents[i], dataItem);
                // Custom1Style applies to the first custom button only.
                if (i == 0 && Custom1Style != null)
                    button.Style = Custom1Style;
                panel.Children.Add(button);
            }
            return panel;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // Edit mode shows the same buttons, so they stay clickable while the row is being
            // edited.
            return GenerateElement(cell, dataItem);
        }

        /// <summary>
        /// A button shown while its Show property is true; its click selects the row of dataItem
        /// (none for the header's Add button) and raises routedEvent on the grid, with the row's data
        /// item as source (the button for the header's Add), as the screens' handlers cast it.
        /// </summary>
        private LorraniaDataGridButton CreateButton(object content, string toolTip, DependencyProperty showProperty, RoutedEvent routedEvent, object dataItem)
        {
            // ObjectData carries the row's data item on the button itself.
            LorraniaDataGridButton button = new LorraniaDataGridButton { Content = content, ToolTip = toolTip, ObjectData = dataItem, Margin = new Thickness(1) };
            // The binding finds the Show property on this column by name, so changing a Show
            // property later updates the buttons of every existing row.
            // BooleanToVisibilityConverter maps false to Collapsed.
            button.SetBinding(UIElement.VisibilityProperty, new Binding(showProperty.Name) { Source = this, Converter = new BooleanToVisibilityConverter() });
            button.Click += (sender, e) =>
            {
                // The owner is looked up at click time, so a button does nothing while its column
                // is not in a LorraniaDataGrid.
                LorraniaDataGrid grid = DataGridOwner as LorraniaDataGrid;
                if (grid == null)
                    return;

                // The row is selected before the event is raised, so handlers that read
                // SelectedItem see the clicked row.
                if (dataItem != null)
                    grid.SelectedItem = dataItem;
                grid.RaiseEvent(new RoutedEventArgs(routedEvent, dataItem ?? button));
            };
            return button;
        }
    }
}
