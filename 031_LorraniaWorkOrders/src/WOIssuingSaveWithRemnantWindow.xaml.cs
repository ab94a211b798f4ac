/*
 * A dialog for issuing a work-order item while recording remnant stock sizes, built on the
 * maintenance dialog base class. The caller's WorkOrderIssuing supplies the edit item and the
 * starting issue quantity, and GetData reloads that item by Id. The user enters sheets to deplete
 * and a quantity to issue, and the transfer quantity is recalculated as their difference. A grid
 * collects remnant stock-size items from a search dialog or a quick-add dialog. On save,
 * ValidateSaveData gates the quantities and the grid, then EndSaveData builds ItemList from the
 * grid rows plus the main item with its entered quantities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using System.Collections.ObjectModel;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WOIssuingSaveWithRemnantWindow.xaml
    /// </summary>
    public partial class WOIssuingSaveWithRemnantWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Set in Initialize; until then GetData returns null.
        /// </summary>
        IItemManager _itemManager;
        /// <summary>
        /// Grid row last reported by the SelectionChanged handler; the delete handler removes this
        /// row and does nothing while it is null.
        /// </summary>
        Item _selectedItem;
        WorkOrderIssuing _workOrderIssuing;
        /// <summary>
        /// Filled by EndSaveData: the grid rows first, then the main Item last.
        /// </summary>
        public List<Item> ItemList { get; set; }
        /// <summary>
        /// Typed view over WorkingData; reads as null whenever WorkingData is not an Item.
        /// </summary>
        public Item Item
        {
            get { return this.WorkingData as Item; }
            set { this.WorkingData = value; }
        }

        /// <summary>
        /// The issuing object is kept so its Quantity can prefill the issue box in both setup
        /// paths.
        /// </summary>
        public WOIssuingSaveWithRemnantWindow(WorkOrderIssuing workOrderIssuing)
        {
            this.EditData = workOrderIssuing.Item;
            _workOrderIssuing = workOrderIssuing;
            InitializeComponent();
        }

        public override void Initialize()
        {

            // Fetched before base.Initialize is called.
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        /// <summary>
        /// Returns a fresh copy loaded from the item manager by Id rather than the passed instance,
        /// or null when existData is not an Item or the manager is unset.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase refetchItem = null;
            Item item = existData as Item;

            if (item != null && this._itemManager != null)
            {
                refetchItem = this._itemManager.FindById(item.Id);
            }

            return refetchItem;
        }

        protected override void SetupControlsForOpenExist()
        {
            // Only the open-existing path resets the grid to an empty collection and builds its
            // columns.
            LoadItemStockSizeDataGrid();
            quantityToIssueTextBox.Value = _workOrderIssuing.Quantity;
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Unlike the open-existing path, the grid is not loaded here.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            quantityToIssueTextBox.Value = _workOrderIssuing.Quantity;
            base.SetupControlsForCreateNew();
        }

        protected override void EndSaveData()
        {

            ItemList = new List<Item>();
            //Load the collection from itemStockSizeDataGrid
            ObservableCollection<Item> collection = itemStockSizeDataGrid.ItemsSource as ObservableCollection<Item>;
            // The grid's collection is copied into a new list, so later edits to the grid do not
            // change ItemList.
            ItemList = collection.ToList();
            // The decimal casts rely on ValidateSaveData having rejected empty boxes. The main
            // Item gets its three quantities before it is appended after the remnant rows.
            Item.QauntityToDeplete = (decimal)enterSheetsToDepleteTextBox.Value;
            Item.QauntityToIssue = (decimal)quantityToIssueTextBox.Value;
            Item.QauntityToTransfer = (decimal)quantityToTransferTextBox.Value;
            ItemList.Add(Item);
            
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a warning,
        /// focuses a box and returns false so the save does not go ahead.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (enterSheetsToDepleteTextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOIssuingSaveWithRemnantWindow", "NoQuantityToDeplete"));
                enterSheetsToDepleteTextBox.Focus();
                return false;
            }

            if (quantityToIssueTextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "QuantityBlankValidationDialogMessage"));
                quantityToIssueTextBox.Focus();
                return false;
            }

            if (quantityToTransferTextBox.Value == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOIssuingSaveWithRemnantWindow", "NoQuantityToTransfer"));
                quantityToTransferTextBox.Focus();
                return false;
            }
            // Rejects depleting more sheets than are on hand; for example, 5 on hand with 8 to
            // deplete fails.
            if (Item.ItemInventory.QuantityOnHand < (decimal) enterSheetsToDepleteTextBox.Value && Item.ItemInventory.QuantityOnHand != null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOIssuingSaveWithRemnantWindow", "QuanityOnHandIsLessThanQuantityToDeplete"));
                enterSheetsToDepleteTextBox.Focus();
                return false;
            }

            ObservableCollection<Item> collection = itemStockSizeDataGrid.ItemsSource as ObservableCollection<Item>;
            // At least one remnant row must be in the grid; on failure, focus goes to the deplete
            // box.
            if (collection.Count == 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOIssuingSaveWithRemnantWindow", "NoTranferItemSelected"));
                enterSheetsToDepleteTextBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The grid always starts with a new empty collection, so no rows carry over from before.
        /// </summary>
        private void LoadItemStockSizeDataGrid()
        {
            this.itemStockSizeDataGrid.ItemsSource = null;
            ObservableCollection<Item> collection = new ObservableCollection<Item>();
            this.itemStockSizeDataGrid.ItemsSource = collection;
            SetupItemStockSizeDataGrid();
        }

        /// <summary>
        /// Clears the grid's columns and inserts three: an editable quantity column bound to each
        /// row's QauntityToTransfer, then read-only StockWidth and StockLength columns.
        /// </summary>
        private void SetupItemStockSizeDataGrid()
        {
            itemStockSizeDataGrid.Columns.Clear();
            int colIndex = 0;

            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.InsertableCreated;
            quantityColumn.Binding = new Binding("QauntityToTransfer");
            quantityColumn.Width = DataGridLength.Auto;

            itemStockSizeDataGrid.Columns.Insert(colIndex, quantityColumn);
            colIndex++;

            LorraniaDataGridMeasureColumn widthColumn = new LorraniaDataGridMeasureColumn();
            widthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            widthColumn.ColumnMode = ColumnMode.Bound;
            widthColumn.Binding = new Binding("StockWidth");
            widthColumn.Width = DataGridLength.Auto;
            widthColumn.IsEnabled = false;

            itemStockSizeDataGrid.Columns.Insert(colIndex, widthColumn);
            colIndex++;

            LorraniaDataGridMeasureColumn lengthColumn = new LorraniaDataGridMeasureColumn();
            lengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            lengthColumn.ColumnMode = ColumnMode.Bound;
            lengthColumn.Binding = new Binding("StockLength");
            lengthColumn.Width = DataGridLength.Auto;
            lengthColumn.IsEnabled = false;

            itemStockSizeDataGrid.Columns.Insert(colIndex, lengthColumn);
            colIndex++;

            itemStockSizeDataGrid.ShowButtons(true, false, true);

            itemStockSizeDataGrid.LoadUserPreferences();
        }
        private void ItemStocSizeDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _selectedItem = itemStockSizeDataGrid.SelectedItem as Item;
        }

        private void ItemStockSizeDataGrid_Add(object sender, RoutedEventArgs e)
        {
            SearchStockSize();
        }


        /// <summary>
        /// Searches stock sizes for the main item's part number; no dialog opens when there is no
        /// Item or its part number is empty.
        /// </summary>
        private void SearchStockSize()
        {
            string partNumber = string.Empty;
            if (Item != null)
            {
                partNumber = Item.PartNumber;
            }
            if (partNumber == string.Empty)
            {
                return;
            }
            Item resultItem = UIManager.UIManager.ShowStockSizeSearchDialog(Item.PartNumber, 0, 0, 0, 0, 0);

            if (resultItem != null)
            {
                // A pick is added only if its Id differs from the main item's and from every row
                // already in the grid; otherwise the same warning is shown in both cases.
                if (Item.Id != resultItem.Id)
                {
                    ObservableCollection<Item> collection = itemStockSizeDataGrid.ItemsSource as ObservableCollection<Item>;
                    var exist_item = collection.Where(c => c.Id == resultItem.Id).FirstOrDefault();
                    if (null == exist_item)
                    {
                        collection.Add(resultItem);
                        
                    }
                    else
                    {
                        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOIssuingSaveWithRemnantWindow", "SameItemSTocKSizeSelected"));
                    }
                }
                else if (Item.Id == resultItem.Id)
                {
                    UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("WOIssuingSaveWithRemnantWindow", "SameItemSTocKSizeSelected"));
                }
            }
        }

        private void CopyItemButton_Click(object sender, RoutedEventArgs e)
        {
            // The quick-add dialog is seeded with the main Item, and any result is added without
            // the Id checks that SearchStockSize applies.
            Item resultItem = UIManager.UIManager.ShowItemStockSizeQuickAddDialog(Item);

            if (resultItem != null)
            {

                ObservableCollection<Item> collection = itemStockSizeDataGrid.ItemsSource as ObservableCollection<Item>;
                collection.Add(resultItem);
            }
        }

        /// <summary>
        /// After removal, the selection stays at the same index, or moves up one if the last row
        /// was removed.
        /// </summary>
        private void ItemStockSizeDataGrid_Delete(Object sender, RoutedEventArgs e)
        {
            if (_selectedItem == null)
            {
                return;
            }

            int selectedIndex = itemStockSizeDataGrid.SelectedIndex;
            ObservableCollection<Item> collection = itemStockSizeDataGrid.ItemsSource as ObservableCollection<Item>;
            collection.Remove(_selectedItem);
            
            // Example: with 3 rows, removing index 2 leaves 2 rows, and 2+1 > 2, so the selection
            // moves to index 1. Removing index 0 keeps index 0, which is now the next row.
            // Removing the only row gives -1, which clears the selection.
            if (selectedIndex + 1 > collection.Count)
            {
                selectedIndex -= 1;
            }
            itemStockSizeDataGrid.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Keeps the transfer quantity equal to sheets to deplete minus quantity to issue; for
        /// example, 10 and 6 give 4, and 4 and 6 give -2.
        /// </summary>
        private void SetQtyToTransferValued_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // While either box is empty, the transfer box keeps its previous value.
            if (enterSheetsToDepleteTextBox.Value == null || quantityToIssueTextBox.Value == null)
                return;
            decimal lessQuantityToIssue = (decimal) enterSheetsToDepleteTextBox.Value - (decimal)quantityToIssueTextBox.Value;
            quantityToTransferTextBox.Value = lessQuantityToIssue;
        }
    }
}
