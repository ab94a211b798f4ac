/*
 * Shows the purchase history of one item in a grid, filtered by a date range that defaults to the
 * past year. The constructor stores the item. Initialize resolves the history query manager and
 * registers the grid as the main list before base initialization runs. SearchData fetches the
 * item's rows between the picker dates, has each row compute its amounts with the current
 * division's rounding settings, and wraps them in an ObservableCollection. LoadMainListControlData
 * binds that collection and rebuilds all twelve columns, with IsProcessing raised while it works.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Lorrania.Client.Controls;
using Lorrania.Services;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance;
using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Search
{
    /// <summary>
    /// Interaction logic for ItemSearch.xaml
    /// </summary>
    public partial class PurchaseItemHistorySearch : LorraniaSearchDialogUserControl
    {
        /// <summary>
        /// Resolved in Initialize and used by SearchData, so Initialize must run before any search.
        /// </summary>
        IPurchaseItemHistoryQueryManager _purchaseItemHistoryQueryManager;
        /// <summary>
        /// The item whose Id filters the history; it is set once in the constructor and never
        /// null-checked before SearchData reads its Id.
        /// </summary>
        Item _item;

        public PurchaseItemHistorySearch(Item item)
        {
            this._item = item;
            // Runs after _item is stored, so the item is already available while the XAML controls
            // are built.
            this.InitializeComponent();
        }

        public override void Initialize()
        {
            _purchaseItemHistoryQueryManager = ManagerFactory.GetInstance().GetManager<IPurchaseItemHistoryQueryManager>();

            // Assigned before base.Initialize so the base class already has the grid as its main
            // list when it initializes.
            MainListControl = historyDataGrid;

            base.Initialize();
        }

        protected override void SetupControls()
        {
            // Raised while the picker dates are set in code and lowered again before Search is
            // called.
            this.IsProcessing = true;

            // Gives a one-year window that ends today, with no time-of-day part on either bound.
            this.historyDateRangePicker.StartDate = DateTime.Today.Date.AddYears(-1);
            this.historyDateRangePicker.EndDate = DateTime.Today.Date;

            this.IsProcessing = false;

            // Runs a search at once, so the dialog opens already filled with the last year of
            // history.
            Search();

            // Focus moves to the date picker only after the first search has been started.
            this.historyDateRangePicker.Focus();
        }

        protected override object SearchData()
        {
            // Stays null when either date is unset or the manager returns null;
            // LoadMainListControlData then leaves the grid empty.
            object data = null;

            // Both bounds are nullable and both are required. No check is made here that the start
            // date comes before the end date.
            if (historyDateRangePicker.StartDate != null && historyDateRangePicker.EndDate != null)
            {
                List<PurchaseItemHistoryQuery> purchaseItemHistoryQueryList = _purchaseItemHistoryQueryManager.FindByItemIdAndDates(_item.Id, historyDateRangePicker.StartDate.Value, historyDateRangePicker.EndDate.Value);

                if (purchaseItemHistoryQueryList != null)
                {
                    //Perform calculations.
                    SalesTaxRoundingType salesTaxRoundingType = null;
                    // Default precision used when the division has no parameter record or leaves
                    // this value unset.
                    int extendedAmountDecimalDigits = 2;
                    // If DivisionParameter is null, the rounding type stays null and two decimal
                    // digits are used.
                    DivisionParameter divisionParameter = UserContext.CurrentDivision.DivisionParameter;
                    
                    if (divisionParameter != null)
                    {
                        salesTaxRoundingType = divisionParameter.SalesTaxRoundingType;
                        
                        if (divisionParameter.ExtendedAmountDecimalDigits != null)
                            extendedAmountDecimalDigits = divisionParameter.ExtendedAmountDecimalDigits.Value;
                    }

                    // The count is cached once. Calculate changes each row in place, so computed
                    // fields such as ExtendedAmount are set before the rows are wrapped.
                    for (int index = 0, cnt = purchaseItemHistoryQueryList.Count; index < cnt; index++)
                    {                    
                        PurchaseItemHistoryQuery purchaseItemHistoryQuery = purchaseItemHistoryQueryList[index];
                        purchaseItemHistoryQuery.Calculate(salesTaxRoundingType, extendedAmountDecimalDigits);
                    }
               
                    
                    // The fetched list is wrapped in an ObservableCollection, which is the only
                    // type LoadMainListControlData accepts as rows.
                    data = new ObservableCollection<PurchaseItemHistoryQuery>(purchaseItemHistoryQueryList);
                }
            }
                        
            return data;
        }
        protected override void LoadMainListControlData(object resultData)
        {
            IsProcessing = true;

            // Cleared first, so a null result or one of another type leaves an empty grid instead
            // of the previous rows.
            historyDataGrid.ItemsSource = null;

            ObservableCollection<PurchaseItemHistoryQuery> purchaseItemHistoryQueryList =
              resultData as ObservableCollection<PurchaseItemHistoryQuery>;

            if (purchaseItemHistoryQueryList != null)
            {
                historyDataGrid.ItemsSource = purchaseItemHistoryQueryList;
            }

            // Columns are rebuilt on every load, after ItemsSource has been set.
            SetupMainListControl();

            IsProcessing = false;
        }


        private void SetupMainListControl()
        {
            // Clearing first keeps repeated loads from stacking duplicate columns.
            historyDataGrid.Columns.Clear();

            // Insertion index that is incremented after each insert, so columns appear in the
            // order they are built here.
            int i = 0;

            LorraniaDataGridIntegerColumn poNumberColumn = new LorraniaDataGridIntegerColumn();
            poNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "PurchaseOrderNumberShort"));
            poNumberColumn.ColumnMode = ColumnMode.NCTSE;

            // Dotted path into the related receiving record. Under WPF binding rules, a null link
            // along the path shows an empty cell rather than throwing.
            poNumberColumn.Binding = new Binding("PurchaseOrderReceiving.PurchaseOrderNumber");

            poNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, poNumberColumn);
            i++;

            LorraniaDataGridTextColumn lineNumberColumn = new LorraniaDataGridTextColumn();
            lineNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LineNumberShort"));
            lineNumberColumn.ColumnMode = ColumnMode.NCTSE;

            // The line reference is shown as text, unlike the integer column used for the order
            // number.
            lineNumberColumn.Binding = new Binding("LineReferenceNumber");

            lineNumberColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, lineNumberColumn);
            i++;

            LorraniaDataGridQuantityColumn quantityColumn = new LorraniaDataGridQuantityColumn();
            quantityColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Quantity"));
            quantityColumn.ColumnMode = ColumnMode.NCTSE;

            // A quantity column type is used for this value, separate from the currency and
            // measure columns below.
            quantityColumn.Binding = new Binding("Quantity");

            quantityColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, quantityColumn);
            i++;

            LorraniaDataGridCheckBoxColumn lotPriceCheckBoxColumn = new LorraniaDataGridCheckBoxColumn();
            lotPriceCheckBoxColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "LotPrice"));
            lotPriceCheckBoxColumn.ColumnMode = ColumnMode.NCTSE;

            // Bound as a check box; LotPrice is displayed as a true/false flag beside Price.
            lotPriceCheckBoxColumn.Binding = new Binding("LotPrice");

            lotPriceCheckBoxColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, lotPriceCheckBoxColumn);
            i++;

            LorraniaDataGridStandardCurrencyColumn unitPriceColumn = new LorraniaDataGridStandardCurrencyColumn();
            unitPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price"));
            unitPriceColumn.ColumnMode = ColumnMode.NCTSE;

            unitPriceColumn.Binding = new Binding("Price");

            unitPriceColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, unitPriceColumn);
            i++;

            LorraniaDataGridStandardCurrencyColumn extendedAmountColumn = new LorraniaDataGridStandardCurrencyColumn();
            extendedAmountColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ExtendedAmountShort"));
            extendedAmountColumn.ColumnMode = ColumnMode.NCTSE;

            // Shows the value that Calculate set in SearchData with the division's rounding type
            // and decimal digits.
            extendedAmountColumn.Binding = new Binding("ExtendedAmount");

            extendedAmountColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, extendedAmountColumn);
            i++;

            LorraniaDataGridMeasureColumn stockWidthColumn = new LorraniaDataGridMeasureColumn();
            stockWidthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockWidth"));
            stockWidthColumn.ColumnMode = ColumnMode.NCTSE;

            // Width and length use the measure column type rather than the plain numeric or
            // currency types.
            stockWidthColumn.Binding = new Binding("StockWidth");

            stockWidthColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, stockWidthColumn);
            i++;

            LorraniaDataGridMeasureColumn stockLengthColumn = new LorraniaDataGridMeasureColumn();
            stockLengthColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "StockLength"));
            stockLengthColumn.ColumnMode = ColumnMode.NCTSE;

            stockLengthColumn.Binding = new Binding("StockLength");

            stockLengthColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, stockLengthColumn);
            i++;

            LorraniaDataGridTextColumn vendorColumn = new LorraniaDataGridTextColumn();
            vendorColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Vendor"));
            vendorColumn.ColumnMode = ColumnMode.NCTSE;

            // The vendor name is reached through the receiving record's party.
            vendorColumn.Binding = new Binding("PurchaseOrderReceiving.Party.Name");

            vendorColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, vendorColumn);
            i++;

            LorraniaDataGridDateColumn poDateColumn = new LorraniaDataGridDateColumn();
            poDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Date"));
            poDateColumn.ColumnMode = ColumnMode.NCTSE;

            // The column headed Date shows the receiving record's creation date.
            poDateColumn.Binding = new Binding("PurchaseOrderReceiving.CreateDate");

            poDateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, poDateColumn);
            i++;

            LorraniaDataGridDateColumn requiredDateColumn = new LorraniaDataGridDateColumn();
            requiredDateColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RequiredDate"));
            requiredDateColumn.ColumnMode = ColumnMode.NCTSE;

            // The column headed RequiredDate is bound to DueDate.
            requiredDateColumn.Binding = new Binding("DueDate");

            requiredDateColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, requiredDateColumn);
            i++;

            LorraniaDataGridTextColumn uomColumn = new LorraniaDataGridTextColumn();
            uomColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UnitOfMeasureSet"));
            uomColumn.ColumnMode = ColumnMode.NCTSE;

            // Shows the name of the unit-of-measure set, not a single unit.
            uomColumn.Binding = new Binding("UnitOfMeasureSet.Name");

            uomColumn.Width = DataGridLength.Auto;
            historyDataGrid.Columns.Insert(i, uomColumn);
            i++;

            // Called last, after every column is inserted, so it sees the full column set on each
            // load.
            historyDataGrid.LoadUserPreferences();
        }
    }
}
