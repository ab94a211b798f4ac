/*
 * Lists the substitutes recorded for one item in a grid and lets the user tick one of them,
 * exposing that substitute's item through ItemSubstitute. The constructor stores the item,
 * Initialize fetches its substitutes through the item-substitution manager,
 * LoadMainListControlData binds them to the grid and SetupMainListControl builds the columns.
 * Ticking a row clears the boxes of the other rows, and OK sets the dialog result to OK and
 * closes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Resources;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;
using Lorrania.Services;

namespace Lorrania.Client.ItemKit
{
    /// <summary>
    /// Interaction logic for SubstituteItem.xaml
    /// </summary>
    public partial class SubstituteItem : LorraniaListMaintenanceDialogUserControl
    {
        IItemManager _itemManager;
        IItemSubstitutionManager _itemSubstitutionManager;
        Item _item;
        /// <summary>
        /// Substitutes of _item, loaded once in Initialize and used as the grid's item source.
        /// </summary>
        ObservableCollection<ItemSubstitution> _itemSubstitution;

        /// <summary>
        /// Grid index of the row most recently ticked; -1 until the Checked handler resolves a row.
        /// </summary>
        private int _index = -1;

        public Item ItemSubstitute { get; set; }

        LorraniaCheckBox _substituteCheckBox;

        public SubstituteItem(Item item)
        {
            _item = item;
            InitializeComponent();
        }

        public override void Initialize()
        {
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _itemSubstitutionManager = ManagerFactory.GetInstance().GetManager<IItemSubstitutionManager>();
            // _item.Id is dereferenced here, so the item passed to the constructor must not be
            // null.
            _itemSubstitution = new ObservableCollection<ItemSubstitution>(_itemSubstitutionManager.GetSubstitutesForItem(_item.Id));
            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // Binds to the collection built in Initialize; if Initialize has not run, the source
            // is null and the grid shows no rows.
            substituteDataGrid.ItemsSource = _itemSubstitution;

            base.LoadMainListControlData();
        }

        protected override void SetupMainListControl()
        {
            substituteDataGrid.Columns.Clear();

            // Running insert position, so the columns appear as the hidden key, then the part
            // number, then the checkbox.
            int currentIndex = 0;

            LorraniaDataGridIntegerColumn substituteItemIdDataGridTextColumn = new LorraniaDataGridIntegerColumn();
            substituteItemIdDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("SalesOrderSubstituteItem", "SubstituteFK"));
            substituteItemIdDataGridTextColumn.Binding = new Binding("SubstituteFK");
            // Zero width, hidden and disabled, so the SubstituteFK binding travels with each row
            // without being shown or edited.
            substituteItemIdDataGridTextColumn.Width = 0;
            substituteItemIdDataGridTextColumn.Visibility = Visibility.Hidden;
            substituteItemIdDataGridTextColumn.IsEnabled = false;
            substituteDataGrid.Columns.Insert(currentIndex, substituteItemIdDataGridTextColumn);
            currentIndex++;

            LorraniaDataGridTextColumn ItemPartNumberDataGridTextColumn = new LorraniaDataGridTextColumn();
            ItemPartNumberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Component"));
            ItemPartNumberDataGridTextColumn.Binding = new Binding("SubstituteItem.PartNumber");
            ItemPartNumberDataGridTextColumn.IsEnabled = false;
            ItemPartNumberDataGridTextColumn.Width = DataGridLength.Auto;
            substituteDataGrid.Columns.Insert(currentIndex, ItemPartNumberDataGridTextColumn);
            currentIndex++;

            LorraniaDataGridCheckBoxColumn substituteGridCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            // This localized header text is also the key that the Checked handler and SetCells
            // pass to GetNearestContainer to find the checkbox cell, so both must use the same
            // text.
            substituteGridCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SubstituteItem"));
            substituteGridCheckBoxColumn.ColumnMode = ColumnMode.IsChecked;
            substituteGridCheckBoxColumn.Checked += SubstituteGridCheckBoxColumn_Checked;
            substituteGridCheckBoxColumn.Unchecked += SubstituteGridCheckBoxColumn_Unchecked;
            substituteGridCheckBoxColumn.Width = DataGridLength.Auto;
            substituteDataGrid.Columns.Insert(currentIndex, substituteGridCheckBoxColumn);
            currentIndex++;

            substituteDataGrid.Name = "InvoiceAdd";
            substituteDataGrid.LoadUserPreferences();
        }
        protected override void SetupControls()
        {
            partNumberTextBox.Text = _item.PartNumber;
            base.SetupControls();
        }
        void SubstituteGridCheckBoxColumn_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;
            // The row comes from the grid's CurrentItem rather than the sender; if no container
            // exists for it, the handler stops without selecting anything.
            DataGridRow row = substituteDataGrid.ItemContainerGenerator.ContainerFromItem(substituteDataGrid.CurrentItem) as DataGridRow;
            if (row == null)
                return;
            // GetIndex returns -1 when the row is not tied to an item, which also ends the
            // handler.
            _index = row.GetIndex();
            if (_index == -1)
                return;
            SetCells(row);
            
            // Visits every row: each other row has its checkbox cleared, and the ticked row's
            // substitute item becomes ItemSubstitute. For example, ticking row 2 of 4 clears rows
            // 0, 1 and 3 and takes the item from row 2.
            for (int i = 0; i < substituteDataGrid.Items.Count; i++)
            {
                row = substituteDataGrid.ItemContainerGenerator.ContainerFromIndex(i) as DataGridRow;
                if (i != _index)
                {
                    DataGridCell cell = DataBaseUtility.GetNearestContainer(row, LorraniaGUILanguage.GetGUIText("Common", "SubstituteItem"));                    
                    if (cell != null)
                    {
                        LorraniaCheckBox checkBox = cell.Content as LorraniaCheckBox;
                        checkBox.IsChecked = false;
                    }                    
                }
                else
                {
                    ItemSubstitute = ((ItemSubstitution)substituteDataGrid.Items[_index]).SubstituteItem;
                }
            }
        }

        void SubstituteGridCheckBoxColumn_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing)
                return;
            // Unticking a box drops the chosen substitute, leaving no selection.
            ItemSubstitute = null;
        }

        void SetCells(DataGridRow row)
        {
            DataGridCell cell = DataBaseUtility.GetNearestContainer(row, LorraniaGUILanguage.GetGUIText("Common", "SubstituteItem"));
            // Keeps the ticked row's checkbox in _substituteCheckBox.
            _substituteCheckBox = cell.Content as LorraniaCheckBox;
        }
        
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the Windows Forms DialogResult enum, then closes through the base close handler
            // with a null sender and null arguments.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            base.CloseButton_Click(null, null);
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
