/*
 * Runs a two-step dialog that picks rows to print as receiving labels for a purchase order
 * receiving. Initialize copies each receiving line into a working row that starts as one box of
 * quantity one. In step 1 the grid shows a Picked check box and an editable box count, and OK
 * stays disabled until some row is picked. OK in step 1 replaces the rows with one row per box of
 * each picked line and moves to step 2. OK in step 2 hands those rows to the receiving's label
 * list and closes with an OK result. _step and _lines are the state that every grid and button
 * method reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
namespace Lorrania.PurchaseOrders
{
    public partial class PurchaseOrderReceivingLabelPrintOption : LorraniaListMaintenanceDialogUserControl
    {
        #region Member Variables
        /// <summary>
        /// Current step of the dialog: 1 while the user picks lines and enters box counts, and 2
        /// once the rows have been expanded per box. Only SetupOption advances it, and nothing sets
        /// it back.
        /// </summary>
        private Int32 _step = 1;
        /// <summary>
        /// Receiving passed in by the caller. Its lines seed the rows, and in step 2 its label list
        /// receives the result. Initialize skips the seeding when it is null.
        /// </summary>
        private PurchaseOrderReceiving _purchaseOrderReceiving = null;
        /// <summary>
        /// Rows bound to the grid. Initialize creates them as copies of the receiving lines, and
        /// step 1 of SetupOption swaps in a new collection, so code must not keep a reference to
        /// the old instance.
        /// </summary>
        private ObservableCollection<PurchaseOrderReceivingLine> _lines;
        #endregion

        #region Constructors
        public PurchaseOrderReceivingLabelPrintOption(PurchaseOrderReceiving purchaseOrderReceiving)
        {
            this._purchaseOrderReceiving = purchaseOrderReceiving;

            this.InitializeComponent();
        }
        #endregion

        #region Methods

        #region Initialize
        public override void Initialize()
        {
            this._lines = new ObservableCollection<PurchaseOrderReceivingLine>();
            if (this._purchaseOrderReceiving != null)
            {
                Int32 receiptLinesCount = this._purchaseOrderReceiving.PurchaseOrderReceivingLineList.Count;
                for (Int32 i = 0; i < receiptLinesCount; i++)
                {
                    PurchaseOrderReceivingLine purchaseOrderReceivingLine = this._purchaseOrderReceiving.PurchaseOrderReceivingLineList[i];
                    PurchaseOrderReceivingLine labelRow = new PurchaseOrderReceivingLine();
                    // The row is a new object filled without the primary key, so edits to its own
                    // properties in the grid do not touch the receiving's line objects.
                    labelRow.CopyWithOutPKFrom(purchaseOrderReceivingLine);
                    // Every row starts as one box holding quantity one, numbered box one, until
                    // the user edits QuantityPerBox or NumberOfBox.
                    labelRow.QuantityPerBox = 1;
                    labelRow.NumberOfBox = 1;
                    labelRow.BoxNumber = 1;

                    this._lines.Add(labelRow);
                }
            }

            // Called last, so _lines already exists before the base setup runs.
            base.Initialize();
        }
        #endregion

        #region LoadMainListControlData
        protected override void LoadMainListControlData()
        {
            // Sets the processing flag, so LinesDataGrid_CellValueChanged ignores value changes
            // raised while the grid is rebound.
            this.IsProcessing = true;

            // Clearing ItemsSource first makes the grid rebind even when the same collection
            // instance is assigned again.
            this.linesDataGrid.ItemsSource = null;
            this.linesDataGrid.ItemsSource = this._lines;

            base.LoadMainListControlData();
        }
        #endregion

        #region SetupMainListControl
        protected override void SetupMainListControl()
        {
            // Columns are rebuilt from scratch on each call. i tracks the next insert position, so
            // the optional check box column shifts the others one place to the right.
            this.linesDataGrid.Columns.Clear();

            Int32 i = 0;

            // Check box
            if (this._step == 1)
            {
                // Picked is shown and editable only in step 1. It is the value that
                // SetMainButtonsStatus and SetupOption read to choose lines.
                LorraniaDataGridCheckBoxColumn checkedColumn = new LorraniaDataGridCheckBoxColumn();
                checkedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Picked"));
                checkedColumn.Binding = new System.Windows.Data.Binding("Picked");
                checkedColumn.Width = System.Windows.Controls.DataGridLength.Auto;
                checkedColumn.IsEnabled = true;
                checkedColumn.ColumnMode = ColumnMode.Editable;
                this.linesDataGrid.Columns.Insert(i, checkedColumn);
                i++;
            }

            // Line Ref #
            LorraniaDataGridTextColumn lineReferenceNumberColumn = new LorraniaDataGridTextColumn();
            lineReferenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineReferenceNumberColumn.ColumnMode = ColumnMode.Readonly;
            lineReferenceNumberColumn.Binding = new System.Windows.Data.Binding("LineReferenceNumber");
            lineReferenceNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(i, lineReferenceNumberColumn);
            i++;

            // Part Number
            LorraniaDataGridTextColumn partNumberColumn = new LorraniaDataGridTextColumn();
            partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));
            partNumberColumn.ColumnMode = ColumnMode.Readonly;
            partNumberColumn.Binding = new System.Windows.Data.Binding("Item.PartNumberExtend");
            partNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(i, partNumberColumn);
            i++;

            // Description
            LorraniaDataGridTextColumn descriptionColumn = new LorraniaDataGridTextColumn();
            descriptionColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            descriptionColumn.ColumnMode = ColumnMode.Readonly;
            descriptionColumn.Binding = new System.Windows.Data.Binding("Description");
            descriptionColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(i, descriptionColumn);
            i++;

            // Stock Width
            LorraniaDataGridMeasureColumn stockWidthColumn = new LorraniaDataGridMeasureColumn();
            stockWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            stockWidthColumn.ColumnMode = ColumnMode.Readonly;
            stockWidthColumn.Binding = new System.Windows.Data.Binding("StockWidth");
            stockWidthColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(i, stockWidthColumn);
            i++;

            // Stock Length
            LorraniaDataGridMeasureColumn stockLengthColumn = new LorraniaDataGridMeasureColumn();
            stockLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            stockLengthColumn.ColumnMode = ColumnMode.Readonly;
            stockLengthColumn.Binding = new System.Windows.Data.Binding("StockLength");
            stockLengthColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(i, stockLengthColumn);
            i++;

            // Quantity per box
            LorraniaDataGridQuantityColumn quantitypPerBoxColumn = new LorraniaDataGridQuantityColumn();
            // QuantityPerBox stays editable in both steps. In step 2 an edit changes only that one
            // box row.
            quantitypPerBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "QuantityPerBox"));
            quantitypPerBoxColumn.ColumnMode = ColumnMode.Editable;
            quantitypPerBoxColumn.Binding = new System.Windows.Data.Binding("QuantityPerBox");
            quantitypPerBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            this.linesDataGrid.Columns.Insert(i, quantitypPerBoxColumn);
            i++;

            // Step 1 shows the editable box count that SetupOption expands. Step 2 shows the
            // read-only box number that SetupOption gave each row.
            if (this._step == 1)
            {
                // Number of box
                LorraniaDataGridIntegerQuantityColumn numberOfBoxColumn = new LorraniaDataGridIntegerQuantityColumn();
                numberOfBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "NumberOfBox"));
                numberOfBoxColumn.ColumnMode = ColumnMode.Editable;
                numberOfBoxColumn.Binding = new System.Windows.Data.Binding("NumberOfBox");
                numberOfBoxColumn.Width = System.Windows.Controls.DataGridLength.Auto;
                this.linesDataGrid.Columns.Insert(i, numberOfBoxColumn);
                i++;
            }
            else
            {
                // Box Number
                LorraniaDataGridIntegerQuantityColumn boxNumberColumn = new LorraniaDataGridIntegerQuantityColumn();
                boxNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "BoxNumber"));
                boxNumberColumn.ColumnMode = ColumnMode.Readonly;
                boxNumberColumn.Binding = new System.Windows.Data.Binding("BoxNumber");
                boxNumberColumn.Width = System.Windows.Controls.DataGridLength.Auto;
                this.linesDataGrid.Columns.Insert(i, boxNumberColumn);
                i++;
            }

            // Applied after all columns are added, so the saved user layout covers the columns of
            // the current step.
            this.linesDataGrid.LoadUserPreferences();
        }
        #endregion

        #region SetControlsStatus
        protected override void SetControlsStatus()
        {
            // Uncheck All is enabled only in step 1, the only step where the Picked column exists.
            if (this._step == 1)
            {
                this.uncheckAllButton.IsEnabled = true;
            }
            else
            {
                this.uncheckAllButton.IsEnabled = false;
            }

            base.SetControlsStatus();
        }
        #endregion

        #region SetMainButtonsStatus
        protected override void SetMainButtonsStatus()
        {
            // OK is enabled only when at least one row is picked. The loop stops at the first
            // picked row, and an empty list leaves OK disabled.
            Boolean pickedOne = false;

            Int32 labelRowsCount = this._lines.Count;
            for (Int32 i = 0; i < labelRowsCount; i++)
            {
                PurchaseOrderReceivingLine purchaseOrderReceivingLine = this._lines[i];

                if (purchaseOrderReceivingLine.Picked)
                {
                    pickedOne = true;
                    break;
                }
            }

            this.okButton.IsEnabled = pickedOne;
        }
        #endregion

        #region LinesDataGrid_CellValueChanged
        private void LinesDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
        {
            // Skips the recount while the grid is being loaded.
            if (this.IsProcessing)
            {
                return;
            }

            this.SetMainButtonsStatus();
        }
        #endregion

        #region UncheckAllButton_Click
        private void UncheckAllButton_Click(object sender, RoutedEventArgs e)
        {
            this.UncheckAll();
        }

        /// <summary>
        /// Clears Picked on every row in place, without replacing the collection.
        /// </summary>
        private void UncheckAll()
        {
            Int32 labelRowsCount = this._lines.Count;
            for (Int32 i = 0; i < labelRowsCount; i++)
            {
                PurchaseOrderReceivingLine purchaseOrderReceivingLine = this._lines[i];

                purchaseOrderReceivingLine.Picked = false;
            }
        }
        #endregion

        #region OKButton_Click
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.SetupOption();
        }

        /// <summary>
        /// Branches on _step. Step 1 expands the picked rows and moves to step 2, and step 2
        /// returns the result and closes.
        /// </summary>
        private void SetupOption()
        {
            if (this._step == 1)
            {
                // The step is advanced before the grid is reloaded, so column and control setup
                // see step 2.
                this._step++;

                // Remove not selected rows and set box number
                var query1 = from purchaseOrderReceivingLine in this._lines
                             where purchaseOrderReceivingLine.Picked
                             select purchaseOrderReceivingLine;
                // ToList takes a separate list of the picked rows, because _lines is replaced on
                // the next line while those rows are still needed.
                List<PurchaseOrderReceivingLine> linesToPrint = query1.ToList();

                this._lines = new ObservableCollection<PurchaseOrderReceivingLine>();

                Int32 linesToPrintCount = linesToPrint.Count;
                for (Int32 i = 0; i < linesToPrintCount; i++)
                {
                    PurchaseOrderReceivingLine purchaseOrderReceivingLine = linesToPrint[i];

                    // Each picked line yields NumberOfBox copies numbered 1 to NumberOfBox. For
                    // example, NumberOfBox 3 with QuantityPerBox 5 gives three rows with BoxNumber
                    // 1, 2 and 3, each with quantity 5. A count of 0 or less yields no rows for
                    // that line.
                    Int32 numberOfBox = purchaseOrderReceivingLine.NumberOfBox;
                    for (Int32 j = 1; j <= numberOfBox; j++)
                    {
                        PurchaseOrderReceivingLine labelRow = new PurchaseOrderReceivingLine();
                        labelRow.CopyWithOutPKFrom(purchaseOrderReceivingLine);
                        labelRow.BoxNumber = j;

                        this._lines.Add(labelRow);
                    }
                }

                this.LoadMainListControlData();
                // Refreshes the controls so Uncheck All is disabled in step 2.
                this.SetControlsStatus();
            }
            else
            {
                // Hands the expanded rows, one per box label, to the receiving as a new list, then
                // reports OK to the caller.
                this._purchaseOrderReceiving.PurchaseOrderReceivingPurchaseOrderReceivingLineLabelList = this._lines.ToList();
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.CloseWindow();
            }
        }
        #endregion

        #endregion
    }
}
