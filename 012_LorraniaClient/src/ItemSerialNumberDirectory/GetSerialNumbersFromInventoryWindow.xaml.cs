/*
 * Dialog for picking inventory serial numbers for an invoice line. Initialize works out how many
 * serials the line still needs, and LoadControlsData fills a checkbox grid with the item's
 * serials, minus those already attached to the line. The FIFO and LIFO buttons tick the first or
 * last rows, up to the needed count. On save, ValidateSaveData checks the ticked count and
 * CorrectSaveData copies the ticked rows into ItemSerialNumberList for the caller to read.
 * _quantityNeeded is shared by all these steps, and the FIFO and LIFO buttons can lower it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Resources;

namespace Lorrania.Client.ItemSerialNumberDirectory
{
    /// <summary>
    /// Interaction logic for GetSerialNumbersFromInventoryWindow.xaml
    /// </summary>
    public partial class GetSerialNumbersFromInventoryWindow : LorraniaMaintenanceDialogUserControl
    {
        #region ************* Private Properties **************

        private IItemSerialNumberManager _itemSerialNumberManager;
        private InvoiceLine _invoiceLine;

        #endregion

        #region ************* Public Properties **************

        /// <summary>
        /// Invoice quantity minus serials already attached; FIFO/LIFO clamp it down to the number
        /// of grid rows, and the lowered value stays for later validation.
        /// </summary>
        private int _quantityNeeded;

        /// <summary>
        /// Left unset until CorrectSaveData runs; it then holds only the rows ticked at save time.
        /// </summary>
        public List<ItemSerialNumber> ItemSerialNumberList { get; set; }

        #endregion

        #region ************* Constructors **************

        public GetSerialNumbersFromInventoryWindow(InvoiceLine invoiceLine)
        {
            _invoiceLine = invoiceLine;
            InitializeComponent();

        }

        #endregion

        #region ************* Initialization **************

        /// <summary>
        /// The needed count is set here, before base.Initialize. Example: Quantity 5 with 2 serials
        /// already on the line gives 3; with no attached list it gives 5.
        /// </summary>
        public override void Initialize()
        {
            _itemSerialNumberManager = ManagerFactory.GetInstance().GetManager<IItemSerialNumberManager>();
            if (_invoiceLine.ItemSerialNumberList != null)
            {
                _quantityNeeded = Convert.ToInt32(_invoiceLine.Quantity) - _invoiceLine.ItemSerialNumberList.Count; 
            }
            else
            {
                _quantityNeeded = Convert.ToInt32(_invoiceLine.Quantity);
            }
            
            base.Initialize();
        }

        #endregion

        #region ************* Control Load Actions **************

        protected override void LoadControlsData()
        {
            quantityLabel1.Content = _quantityNeeded.ToString();
            LoadItemSerialNumbersListViewData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Shows the item's serials, leaving out any whose Id is already on the invoice line.
        /// Example: candidates with Ids 1, 2, 3 and attached Id 2 give a grid of 1 and 3. If the
        /// manager returns null, the grid gets the empty collection created above. IsProcessing is
        /// set true for the duration of the load.
        /// </summary>
        private void LoadItemSerialNumbersListViewData()
        {
            IsProcessing = true;
            selectionDataGrid.ItemsSource = null;
            ObservableCollection<ItemSerialNumber> result = new ObservableCollection<ItemSerialNumber>();
            List<ItemSerialNumber> itemSerialNumberList = _itemSerialNumberManager.FindForInvoiceLineNumber(_invoiceLine.ItemFK.Value);

            if (_invoiceLine.ItemSerialNumberList != null && _invoiceLine.ItemSerialNumberList.Count > 0)
            {
                int invoiceCount = _invoiceLine.ItemSerialNumberList.Count;
                for (int i = 0; i < invoiceCount; i++)
                {
                    // Matches by Id, not by reference, and removes at most one candidate per
                    // attached serial.
                    ItemSerialNumber removableItem = itemSerialNumberList.Where(r=>r.Id == _invoiceLine.ItemSerialNumberList[i].Id).FirstOrDefault();
                    if (removableItem != null)
                    {
                        itemSerialNumberList.Remove(removableItem);
                    }
                }
            }
            if (itemSerialNumberList != null)
            {
                result = new ObservableCollection<ItemSerialNumber>(itemSerialNumberList);
            }
            selectionDataGrid.ItemsSource = result;
            SetupItemSerialNumberListView();
            IsProcessing = false;
        }

        /// <summary>
        /// Builds the columns in this order: Select, lot, work order, serial, notes. Select, serial
        /// and notes are editable; lot and work order are view-only. Saved user preferences load
        /// only after every column exists.
        /// </summary>
        private void SetupItemSerialNumberListView()
        {
            int counter = 0;
            selectionDataGrid.Columns.Clear();
            LorraniaDataGridCheckBoxColumn selectItemColumn = new LorraniaDataGridCheckBoxColumn();
            selectItemColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Select"));
            selectItemColumn.ColumnMode = ColumnMode.Editing;
            selectItemColumn.Binding = new Binding("SelectItem");
            selectItemColumn.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(counter, selectItemColumn);
            counter++;
            LorraniaDataGridTextColumn lotNumberColumn = new LorraniaDataGridTextColumn();
            lotNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotNumber"));
            lotNumberColumn.ColumnMode = ColumnMode.ViewOnly;
            lotNumberColumn.Binding = new Binding("LotNumber");
            lotNumberColumn.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(counter, lotNumberColumn);
            counter++;
            LorraniaDataGridTextColumn workOrderNumberColumn = new LorraniaDataGridTextColumn();
            workOrderNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            workOrderNumberColumn.ColumnMode = ColumnMode.ViewOnly;
            workOrderNumberColumn.Binding = new Binding("WorkOrderNumber");
            workOrderNumberColumn.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(counter, workOrderNumberColumn);
            counter++;
            LorraniaDataGridTextColumn serialNumberColumn = new LorraniaDataGridTextColumn();
            serialNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"));
            serialNumberColumn.ColumnMode = ColumnMode.Editing;
            serialNumberColumn.Binding = new Binding("SerialNumber");
            serialNumberColumn.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(counter, serialNumberColumn);
            counter++;
            LorraniaDataGridTextColumn noteNumberColumn = new LorraniaDataGridTextColumn();
            noteNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
            noteNumberColumn.ColumnMode = ColumnMode.Editing;
            noteNumberColumn.Binding = new Binding("Notes");
            noteNumberColumn.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(counter, noteNumberColumn);
            counter++;
            selectionDataGrid.LoadUserPreferences();
        }
        #endregion

        #region ************* Control Validation Actions **************

        /// <summary>
        /// Rejects the selection only when the ticked count equals neither the row count nor the
        /// needed count. Example: 10 rows and 3 needed, so ticking 3 or 10 passes and ticking 4
        /// fails. With 2 rows and 3 needed, ticking both passes because that equals the row count.
        /// An empty grid passes with nothing ticked.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            ObservableCollection<ItemSerialNumber> itemSerialNumberList = selectionDataGrid.ItemsSource as ObservableCollection<ItemSerialNumber>;
            List<ItemSerialNumber> selectedItemSerialNumberList = itemSerialNumberList.Where(c => c.SelectItem == true).ToList();
            if (selectedItemSerialNumberList.Count != itemSerialNumberList.Count && _quantityNeeded != selectedItemSerialNumberList.Count)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("GetSerialNumbersFromInventoryWindow", "InvalidSelecetedDialogMessage"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces ItemSerialNumberList with a new list of the ticked rows, in grid order.
        /// </summary>
        protected override void CorrectSaveData()
        {
            ObservableCollection<ItemSerialNumber> itemSerialNumberList = selectionDataGrid.ItemsSource as ObservableCollection<ItemSerialNumber>;
            List<ItemSerialNumber> selectedItemSerialNumberList = itemSerialNumberList.Where(c => c.SelectItem == true).ToList();
            ItemSerialNumberList = new List<ItemSerialNumber>();
            ItemSerialNumberList.AddRange(selectedItemSerialNumberList);
        }

        #endregion

        #region ************** Control Action Events **************

        /// <summary>
        /// Ticks the first _quantityNeeded rows and unticks the rest. Example: 5 rows and 2 needed
        /// ticks rows 0 and 1.
        /// </summary>
        private void FIFOButton_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<ItemSerialNumber> itemSerialNumberList = selectionDataGrid.ItemsSource as ObservableCollection<ItemSerialNumber>;
            int totalCount = itemSerialNumberList.Count;
            if (_quantityNeeded > totalCount)
            {
                // Clamps the field itself, not a local copy, so later validation uses the smaller
                // count.
                _quantityNeeded = totalCount;
            }
            for (int i = 0; i < totalCount; i++)
            {
                ItemSerialNumber item = itemSerialNumberList[i];
                item.SelectItem = i < _quantityNeeded;
                // Removing and reinserting the same item at the same index makes the
                // ObservableCollection raise change notifications, so the grid redraws the row
                // with its new tick state.
                itemSerialNumberList.RemoveAt(i);
                itemSerialNumberList.Insert(i, item);
            }
        }

        /// <summary>
        /// Mirror of FIFO that walks from the last row backwards. Example: 5 rows and 2 needed
        /// ticks rows 4 and 3 and unticks rows 0 to 2.
        /// </summary>
        private void LIFOButton_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<ItemSerialNumber> itemSerialNumberList = selectionDataGrid.ItemsSource as ObservableCollection<ItemSerialNumber>; 
            int totalCount = itemSerialNumberList.Count;
            if (_quantityNeeded > totalCount)
            {
                _quantityNeeded = totalCount;
            }
            int selectCounter = 0;
            for (int i = totalCount - 1; i > -1; i--)
            {
                ItemSerialNumber item = itemSerialNumberList[i];
                // selectCounter counts rows visited from the end, so only the last _quantityNeeded
                // rows satisfy this test.
                item.SelectItem = _quantityNeeded > selectCounter;
                itemSerialNumberList.RemoveAt(i);
                itemSerialNumberList.Insert(i, item);
                selectCounter++;
            }
        }

        #endregion


    }
}
