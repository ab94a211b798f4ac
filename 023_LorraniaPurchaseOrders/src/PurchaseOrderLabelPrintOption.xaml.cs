/*
 * Runs a two-step dialog that turns a purchase order's lines into one label row per box. In step 1
 * the grid shows copies of the order's lines, and the user ticks lines and sets how many boxes
 * each needs. The first OK replaces `_lines` with one copy per box, numbered from 1, then rebinds
 * the grid and refreshes the control states. The second OK writes that per-box list to the order
 * and closes with `DialogResult.OK`. `_step` and `_lines` are the shared state that decides the
 * columns, the button states and what OK does.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Resources;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderLabelPrintOption.xaml
    /// </summary>
    public partial class PurchaseOrderLabelPrintOption : LorraniaListMaintenanceDialogUserControl
    {
        /// <summary>
        /// Source of the lines and also the target of the final OK. When null, `Initialize` leaves
        /// `_lines` empty, so no row can be picked and OK stays disabled.
        /// </summary>
        private PurchaseOrder _purchaseOrder;
        /// <summary>
        /// Collection the grid is bound to. In step 1 it holds one copy per order line;
        /// `SetupOption` swaps it for a new collection holding one entry per box.
        /// </summary>
        private ObservableCollection<PurchaseOrderLine> _lines;
        /// <summary>
        /// 1 while lines and box counts are being chosen; `SetupOption` raises it to 2, after which
        /// OK writes the result instead of expanding again.
        /// </summary>
        private int _step = 1;
        
        public PurchaseOrderLabelPrintOption(PurchaseOrder purchaseOrder)
        {
            _purchaseOrder = purchaseOrder;
            InitializeComponent();            
        }

        #region Override Methods

        /// <summary>
        /// Initializes the main list control data.
        /// </summary>
        public override void Initialize()
        {
            // Rebuilt from the order on every call, so any earlier picks and box counts are
            // discarded.
            _lines = new ObservableCollection<PurchaseOrderLine>();
            if (_purchaseOrder != null)
            {
                for (int i = 0, count = _purchaseOrder.PurchaseOrderLineList.Count; i < count; i++)
                {
                    PurchaseOrderLine line = _purchaseOrder.PurchaseOrderLineList[i];
                    // The grid binds to new objects rather than to the order's own line instances;
                    // with 4 order lines the grid gets 4 rows, each starting as 1 box holding a
                    // quantity of 1.
                    PurchaseOrderLine obj = new PurchaseOrderLine();
                    obj.CopyWithOutPKFrom(line);
                    obj.QuantityPerBox = 1;
                    obj.NumberOfBox = 1;
                    obj.BoxNumber = 1;
                    _lines.Add(obj);
                }
            }

            base.Initialize();
        }

        protected override void LoadMainListControlData()
        {
            // While `IsProcessing` is true, `LinesDataGrid_CellValueChanged` returns early, so the
            // rebind does not trigger button recalculation.
            IsProcessing = true;         
            // Setting `ItemsSource` to null first makes the grid drop its old binding; this
            // matters because `SetupOption` assigns a brand-new `_lines` collection.
            linesDataGrid.ItemsSource = null;
            linesDataGrid.ItemsSource = _lines;
           
            base.LoadMainListControlData();
        }

        protected override void SetupMainListControl()
        {
            // Columns are cleared and rebuilt on each call, and `index` keeps the insertion order.
            // In step 1 the order is Picked, line number, part, description, width, length,
            // quantity per box, number of boxes; in step 2 Picked is left out and the last column
            // is the box number.
            linesDataGrid.Columns.Clear();
            int index = 0;
            #region Columns

            if (_step == 1)
            {
                LorraniaDataGridCheckBoxColumn Picked = new LorraniaDataGridCheckBoxColumn();
                Picked.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Picked"));
                Picked.Binding = new Binding("Picked");
                Picked.Width = DataGridLength.Auto;
                Picked.IsEnabled = true;
                Picked.ColumnMode = ColumnMode.Default;
                linesDataGrid.Columns.Insert(index, Picked);
                index++;
            }

            LorraniaDataGridTextColumn LineReferenceNumber = new LorraniaDataGridTextColumn();
            LineReferenceNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            LineReferenceNumber.ColumnMode = ColumnMode.Allow;
            LineReferenceNumber.Binding = new Binding("LineReferenceNumber");
            LineReferenceNumber.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(index, LineReferenceNumber);
            index++;

            LorraniaDataGridTextColumn ItemId = new LorraniaDataGridTextColumn();
            ItemId.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            ItemId.ColumnMode = ColumnMode.Allow;
            ItemId.Binding = new Binding("Item.PartNumberExtend");
            ItemId.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(index, ItemId);
            index++;

            LorraniaDataGridTextColumn Description = new LorraniaDataGridTextColumn();
            Description.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            Description.ColumnMode = ColumnMode.Allow;
            Description.Binding = new Binding("Description");
            Description.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(index, Description);
            index++;

            LorraniaDataGridMeasureColumn StockWidth = new LorraniaDataGridMeasureColumn();
            StockWidth.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            StockWidth.ColumnMode = ColumnMode.Allow;
            StockWidth.Binding = new Binding("StockWidth");
            StockWidth.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(index, StockWidth);
            index++;
            
            LorraniaDataGridMeasureColumn StockLength = new LorraniaDataGridMeasureColumn();
            StockLength.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            StockLength.ColumnMode = ColumnMode.Allow;
            StockLength.Binding = new Binding("StockLength");
            StockLength.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(index, StockLength);
            index++;

            LorraniaDataGridQuantityColumn QuantityPerBox = new LorraniaDataGridQuantityColumn();
            QuantityPerBox.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityPerBox"));
            QuantityPerBox.ColumnMode = ColumnMode.Default;
            QuantityPerBox.Binding = new Binding("QuantityPerBox");
            QuantityPerBox.Width = DataGridLength.Auto;
            linesDataGrid.Columns.Insert(index, QuantityPerBox);
            index++;

            // Step 1 lets the user enter how many boxes a line needs; step 2 shows the position
            // that `SetupOption` assigned to each copy.
            if (_step == 1)
            {
                LorraniaDataGridIntegerQuantityColumn NumberOfBox = new LorraniaDataGridIntegerQuantityColumn();
                NumberOfBox.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NumberOfBox"));
                NumberOfBox.ColumnMode = ColumnMode.Default;
                NumberOfBox.Binding = new Binding("NumberOfBox");
                NumberOfBox.Width = DataGridLength.Auto;
                linesDataGrid.Columns.Insert(index, NumberOfBox);
                index++;
            }
            else
            {
                LorraniaDataGridIntegerQuantityColumn BoxNumber = new LorraniaDataGridIntegerQuantityColumn();
                BoxNumber.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BoxNumber"));
                BoxNumber.ColumnMode = ColumnMode.Allow;
                BoxNumber.Binding = new Binding("BoxNumber");
                BoxNumber.Width = DataGridLength.Auto;
                linesDataGrid.Columns.Insert(index, BoxNumber);
                index++;
            }         

            #endregion

            // Runs only after every column exists, so the saved preferences can be applied to the
            // full column set.
            linesDataGrid.LoadUserPreferences();
        }

        #region Set Controls Status

        protected override void SetControlsStatus()
        {
            // Uncheck-all is available only in step 1; the check-all button's state is not changed
            // here.
            if (_step == 1)
            {
                uncheckAllButton.IsEnabled = true;
            }
            else
            { 
                uncheckAllButton.IsEnabled = false;
            }

            base.SetControlsStatus();
        }

        protected override void SetMainButtonsStatus()
        {
            // OK is enabled only if at least one row is picked, and the scan stops at the first
            // picked row. An empty `_lines` leaves OK disabled.
            bool hasPicked = false;
            for (int i = 0, count = _lines.Count; i < count; i++)
            {
                PurchaseOrderLine line = _lines[i];
                if (line.Picked)
                {
                    hasPicked = true;
                    break;
                }
            }
            okButton.IsEnabled = hasPicked;
        }

        #endregion

        #endregion Override Methods

        #region Event Handlers

        #region DataGrids

        // for data changes.
        private void LinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Skips the recalculation while a load is in progress.
            if (IsProcessing)
            {
                return;
            }
            SetMainButtonsStatus();
        }

        #endregion DataGrids

        #region CheckAll methods

        private void CheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            CheckAll();
        }

        private void CheckAll()
        {
            // Marks every current row as picked. It does not call `SetMainButtonsStatus` itself.
            for (int i = 0, count = _lines.Count; i < count; i++)
            {
                PurchaseOrderLine line = _lines[i];
                line.Picked = true;
            }
        }

        #endregion CheckAll methods

        #region UncheckAll methods

        private void UncheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            UncheckAll();
        }

        private void UncheckAll()
        {
            for (int i = 0, count = _lines.Count; i < count; i++)
            {
                PurchaseOrderLine line = _lines[i];
                line.Picked = false;
            }
        }

        #endregion UncheckAll methods

        #region Setup Option methods

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            SetupOption();
        }

        private void SetupOption()
        {
            // First OK: moves from choosing lines to the per-box list.
            if (_step == 1)
            {
                _step++;
                // Only picked rows go on to the expansion; unpicked rows are dropped.
                List<PurchaseOrderLine> picked = _lines.Where(purchaseOrderLine1 => purchaseOrderLine1.Picked).ToList();
                _lines = new ObservableCollection<PurchaseOrderLine>();
                for (int i = 0, count = picked.Count; i < count; i++)
                {
                    PurchaseOrderLine line = picked[i];
                    // Each picked line is copied `NumberOfBox` times. For example, `NumberOfBox` 3
                    // gives three rows with `BoxNumber` 1, 2 and 3, all with the same
                    // `QuantityPerBox`; a value of 0 or less gives no rows, so that line drops
                    // out.
                    for (int j = 0, countNumber = line.NumberOfBox; j < countNumber; j++)
                    {
                        PurchaseOrderLine obj = new PurchaseOrderLine();
                        obj.CopyWithOutPKFrom(line);
                        obj.BoxNumber = j+1;
                        _lines.Add(obj);
                    }
                }

                // Rebinds the grid to the new collection, then updates the uncheck button for step
                // 2.
                LoadMainListControlData();
                SetControlsStatus();
            }
            else
            {
                // Second OK: stores a `List` copy of the per-box rows on the order. Setting
                // `DialogResult` to OK is what lets `UIManager.ShowPurchaseOrderLabelPrintOption`
                // report success to its caller.
                _purchaseOrder.PurchaseOrderPurchaseOrderLineLabelList = _lines.ToList();

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                CloseWindow();
            }
        }
        #endregion Setup Option methods
        #endregion Event Handlers
    }
}
