/*
 * Lets the user choose where the quantities for a request-for-quote line come from: keep the
 * line's current quantities, keep them and refresh their cost and price, or use the quote's
 * quantities instead. SetupControls fills two read-only grids, one from the line's quantity list
 * and one from the quote quantity list passed in, and starts with the current-quantities option
 * selected. Ticking the update-price box recalculates each current quantity through the quote and
 * shows the results in two extra columns. Unticking it clears those results and removes the
 * columns. SaveData turns the radio button and checkbox state into SelectionOption and, for the
 * refresh option, writes the recalculated values onto the line quantities before closing with OK.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;

namespace Lorrania.Quoting
{
	public partial class RequestForQuotePickQuantitySource : LorraniaMaintenanceDialogUserControl
	{
        /// <summary>
        /// Source of the first grid's rows; under SelectionOption 1, SaveData overwrites the
        /// PriceType, Cost and Price of this line's quantities.
        /// </summary>
        private RequestForQuoteLine _requestForQuoteLine;
        /// <summary>
        /// Supplies the number shown in the text box and the RecalculateQuantity call that produces
        /// the updated cost and price.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _quote;
        /// <summary>
        /// Bound to the second grid for display; nothing in this dialog adds to or edits it.
        /// </summary>
        private ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity> _quoteQuantityList;

        /// <summary>
        /// Stores the three arguments for SetupControls, the handlers and SaveData to use, then
        /// builds the XAML controls.
        /// </summary>
        public RequestForQuotePickQuantitySource(RequestForQuoteLine requestForQuoteLine, Lorrania.BusinessObjects.Quote quote, ObservableCollection<Lorrania.BusinessObjects.QuoteQuantity> quoteQuantityList)
        { 
            _requestForQuoteLine = requestForQuoteLine;
            _quote = quote;
            _quoteQuantityList = quoteQuantityList;

            InitializeComponent();
        }

        /// <summary>
        /// Set by SaveData to 0 (keep current quantities unchanged), 1 (keep them with updated cost
        /// and price applied) or 2 (use the quote quantities); callers can read it once the dialog
        /// closes.
        /// </summary>
        public int SelectionOption { get; set; }

        protected override void SetupControls()
        {
            // Check useCurrentQuantitiesRadioButton by default.
            useCurrentQuantitiesRadioButton.IsChecked = true;

            // Shows which quote the lower grid's quantities belong to.
            quoteNumberTextBox.Text = _quote.QuoteNumber;
 
            // Both grids are bound and given their columns before the base setup runs.
            LoadCurrentQuantitiesDataGridData();
            LoadQuoteQuantitiesDataGridData();

            base.SetupControls();
        }

        #region Data Grid

        /// <summary>
        /// Load the list data for users current quantities.
        /// </summary>
        private void LoadCurrentQuantitiesDataGridData()
        {
            // The checkbox and radio handlers return at once while IsProcessing is set, so events
            // raised during rebinding do not run their logic.
            IsProcessing = true;

            // Clearing the source first makes the grid drop its rows, so rebinding still refreshes
            // the grid if the same list instance is assigned again.
            currentQuantitiesDataGrid.ItemsSource = null;
            currentQuantitiesDataGrid.ItemsSource = _requestForQuoteLine.RequestForQuoteLineQuantityList;

            SetupCurrentQuantitiesDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup current quantities datagrid columns.
        /// </summary>
        private void SetupCurrentQuantitiesDataGrid()
        {
            // Columns are rebuilt from scratch on each call, so repeated loads do not stack
            // duplicate columns; indexCount keeps them in the order Quantity, Delivery,
            // percentage, Price.
            currentQuantitiesDataGrid.Columns.Clear();

            var indexCount = 0;

            var quantityColumn = new LorraniaDataGridQuantityColumn
                                {
                                    Header =
                                        new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common",
                                                                                              "Quantity")),
                                    ColumnMode = ColumnMode.Display,
                                    Binding = new System.Windows.Data.Binding("Quantity"),
                                    Width = DataGridLength.Auto
                                };
            currentQuantitiesDataGrid.Columns.Insert(indexCount, quantityColumn);
            indexCount++;

            var deliveryColumn = new LorraniaDataGridQuantityColumn
                                {
                                    Header =
                                        new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common",
                                                                                              "Delivery")),
                                    ColumnMode = ColumnMode.Display,
                                    Binding = new System.Windows.Data.Binding("Delivery"),
                                    Width = DataGridLength.Auto
                                };
            currentQuantitiesDataGrid.Columns.Insert(indexCount, deliveryColumn);
            indexCount++;

            var markupPercentageColumn = new LorraniaDataGridPercentColumn();
            // Only the header text depends on the division's UseMarkup setting; the column is
            // bound to MarkupPercentage either way.
            if (base.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            markupPercentageColumn.ColumnMode = ColumnMode.Display;
            markupPercentageColumn.Binding = new System.Windows.Data.Binding("MarkupPercentage");
            markupPercentageColumn.Width = DataGridLength.Auto;
            currentQuantitiesDataGrid.Columns.Insert(indexCount, markupPercentageColumn);
            indexCount++;

            var currentPriceColumn = new LorraniaDataGridCurrencyColumn
                                {
                                    Header =
                                        new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price")),
                                    ColumnMode = ColumnMode.Display,
                                    Binding = new System.Windows.Data.Binding("Price"),
                                    Width = DataGridLength.Auto
                                };
            currentQuantitiesDataGrid.Columns.Insert(indexCount, currentPriceColumn);
            indexCount++;

            // Called after all columns exist, so any saved user layout is applied to the complete
            // column set.
            currentQuantitiesDataGrid.LoadUserPreferences();
        }

        /// <summary>
        /// Load the list data for each quoteQuantity
        /// </summary>
        private void LoadQuoteQuantitiesDataGridData()
        {
            IsProcessing = true;

            quoteQuantitiesDataGrid.ItemsSource = null;
            quoteQuantitiesDataGrid.ItemsSource = _quoteQuantityList;

            SetupQuoteQuantitiesDataGrid();

            IsProcessing = false;
        }

        /// <summary>
        /// Setup quote Quantities datagrid columns.
        /// </summary>
        private void SetupQuoteQuantitiesDataGrid()
        {
            // Same rebuild as the current-quantities grid, with an extra Cost column placed
            // between Delivery and the percentage column.
            quoteQuantitiesDataGrid.Columns.Clear();

            var indexCount = 0;

            var quantityColumn = new LorraniaDataGridQuantityColumn
                                {
                                    Header =
                                        new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common",
                                                                                              "Quantity")),
                                    ColumnMode = ColumnMode.Display,
                                    Binding = new System.Windows.Data.Binding("Quantity"),
                                    Width = DataGridLength.Auto
                                };
            quoteQuantitiesDataGrid.Columns.Insert(indexCount, quantityColumn);
            indexCount++;

            var deliveryColumn = new LorraniaDataGridQuantityColumn
                                {
                                    Header =
                                        new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common",
                                                                                              "Delivery")),
                                    ColumnMode = ColumnMode.Display,
                                    Binding = new System.Windows.Data.Binding("Delivery"),
                                    Width = DataGridLength.Auto
                                };
            quoteQuantitiesDataGrid.Columns.Insert(indexCount, deliveryColumn);
            indexCount++;

            // Cost is the only column in either grid created in Edit mode; every other column is
            // display-only.
            var costColumn = new LorraniaDataGridCurrencyColumn
                                 {
                                     Header =
                                         new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Cost")),
                                     ColumnMode = ColumnMode.Edit,
                                     Binding = new System.Windows.Data.Binding("Cost"),
                                     Width = DataGridLength.Auto
                                 };
            quoteQuantitiesDataGrid.Columns.Insert(indexCount, costColumn);
            indexCount++;

            var markupPercentageColumn = new LorraniaDataGridPercentColumn();
            if (base.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true)
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage"));
            }
            else
            {
                markupPercentageColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"));
            }
            markupPercentageColumn.ColumnMode = ColumnMode.Display;
            markupPercentageColumn.Binding = new System.Windows.Data.Binding("MarkupPercentage");
            markupPercentageColumn.Width = DataGridLength.Auto;
            quoteQuantitiesDataGrid.Columns.Insert(indexCount, markupPercentageColumn);
            indexCount++;

            var priceColumn = new LorraniaDataGridCurrencyColumn
                                  {
                                      Header =
                                          new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Price")),
                                      ColumnMode = ColumnMode.Display,
                                      Binding = new System.Windows.Data.Binding("Price"),
                                      Width = DataGridLength.Auto
                                  };
            quoteQuantitiesDataGrid.Columns.Insert(indexCount, priceColumn);
            indexCount++;

            // As in the other grid, user preferences are applied only once every column has been
            // inserted.
            quoteQuantitiesDataGrid.LoadUserPreferences();
        }

        #endregion

        /// <summary>
        /// Maps the controls to SelectionOption: radio checked and box ticked gives 1, radio
        /// checked and box clear gives 0, radio unchecked gives 2 regardless of the box. Returns
        /// true in every case, so the dialog always closes with OK.
        /// </summary>
        protected override bool SaveData()
        {
            if (useCurrentQuantitiesRadioButton.IsChecked == true)
            {
                if (updatePriceCheckBox.IsChecked == true)
                {
                    SelectionOption = 1;
                }
                else
                {
                    SelectionOption = 0;
                }
            }
            else
            {
                SelectionOption = 2;
            }

            // Only option 1 changes data here; options 0 and 2 leave the line untouched and rely
            // on the caller acting on SelectionOption.
            if (SelectionOption == 1)
            {
                // Picks the cached price type whose Code is "003"; if none matches, FirstOrDefault
                // gives null and that null is what gets assigned to each quantity.
                var updatePriceType = CachedData.PriceTypeList.Where(priceType1 => priceType1.Code == "003").
                    FirstOrDefault();

                var requestForQuoteLineQuantityCount = _requestForQuoteLine.RequestForQuoteLineQuantityList.Count;
                for (var i = 0; i < requestForQuoteLineQuantityCount; i++)
                {
                    var requestForQuoteLineQuantity = _requestForQuoteLine.RequestForQuoteLineQuantityList[i];
                    requestForQuoteLineQuantity.PriceType = updatePriceType;
                    // UpdatedCost and UpdatedPrice were filled by UpdatePriceCheckBox_Checked when
                    // the box was ticked; option 1 cannot be chosen without the box ticked.
                    requestForQuoteLineQuantity.Cost = requestForQuoteLineQuantity.UpdatedCost;
                    requestForQuoteLineQuantity.Price = requestForQuoteLineQuantity.UpdatedPrice;
                    // The extended price is recalculated after the new Price is set so it reflects
                    // the updated value, and IsChanged marks the quantity as edited.
                    requestForQuoteLineQuantity.CalculateExtendedPrice();
                    requestForQuoteLineQuantity.IsChanged = true;
                }
            }

            // DialogResult here is the Windows Forms enum brought in by the System.Windows.Forms
            // using.
            DialogResult = DialogResult.OK;
            return true;
        }

        #region Event Handler

        /// <summary>
        /// Re-selecting the current-quantities option makes the update-price box usable again.
        /// </summary>
        private void UseCurrentQuantitiesRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            updatePriceCheckBox.IsEnabled = true;
        }

        /// <summary>
        /// Choosing the quote quantities disables the box but does not untick it; SaveData ignores
        /// the box whenever this radio button is unchecked.
        /// </summary>
        private void UseCurrentQuantitiesRadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            updatePriceCheckBox.IsEnabled = false;
        }

        /// <summary>
        /// For each row of the current grid, builds a throwaway QuoteQuantity from the row's
        /// quantity, delivery and markup. It passes this to _quote.RecalculateQuantity together
        /// with the cached lookup values and the division flags, then keeps the resulting Cost and
        /// Price as the row's UpdatedCost and UpdatedPrice. The temporary QuoteQuantity is never
        /// added to the quote quantity list.
        /// </summary>
        private void UpdatePriceCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            // Raised for the whole recalculation so nested handlers ignore any change events it
            // triggers.
            IsProcessing = true;

            //calculate updatedCost
            var itemsCount = currentQuantitiesDataGrid.Items.Count;
            for (var i = 0; i < itemsCount; i++)
            {
                // Rows are expected to be RequestForQuoteLineQuantity objects, since the grid is
                // bound to the line's quantity list.
                var requestForQuoteLineQuantity = currentQuantitiesDataGrid.Items[i] as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
                var quoteQuantity = new Lorrania.BusinessObjects.QuoteQuantity();
                quoteQuantity.Quantity = requestForQuoteLineQuantity.Quantity;
                quoteQuantity.Delivery = requestForQuoteLineQuantity.Delivery;
                quoteQuantity.MarkupPercentage = requestForQuoteLineQuantity.MarkupPercentage;

                var useMarkup = false;
                var setupChargeInclusiveOfMinimum = false;
                // With no division parameters, both flags stay false and the recalculation runs as
                // margin-based without an inclusive setup charge.
                if (base.UserContext.CurrentDivision.DivisionParameter != null)
                {
                    useMarkup = base.UserContext.CurrentDivision.DivisionParameter.UseMarkup == true;

                    setupChargeInclusiveOfMinimum = base.UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true;
                }

                _quote.RecalculateQuantity(quoteQuantity, CachedData.LookupTableValueList, useMarkup, setupChargeInclusiveOfMinimum);

                requestForQuoteLineQuantity.UpdatedCost = quoteQuantity.Cost;
                requestForQuoteLineQuantity.UpdatedPrice = quoteQuantity.Price;
            }

            // New columns are appended after the existing ones; with the four columns from setup,
            // UpdatedCost goes in at index 4 and UpdatedPrice at 5.
            var columnCount = currentQuantitiesDataGrid.Columns.Count;
            var updatedCostColumn = new LorraniaDataGridCurrencyColumn
            {
                Header =
                    new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UpdatedCost")),
                ColumnMode = ColumnMode.Display,
                Binding = new System.Windows.Data.Binding("UpdatedCost"),
                Width = DataGridLength.Auto
            };
            currentQuantitiesDataGrid.Columns.Insert(columnCount, updatedCostColumn);
            columnCount++;

            var updatedPriceColumn = new LorraniaDataGridCurrencyColumn
            {
                Header =
                    new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "UpdatedPrice")),
                ColumnMode = ColumnMode.Display,
                Binding = new System.Windows.Data.Binding("UpdatedPrice"),
                Width = DataGridLength.Auto
            };
            currentQuantitiesDataGrid.Columns.Insert(columnCount, updatedPriceColumn);
            columnCount++;

            IsProcessing = false;
        }
        
        /// <summary>
        /// Undoes UpdatePriceCheckBox_Checked by setting each row's UpdatedCost and UpdatedPrice to
        /// null and removing the two columns it added.
        /// </summary>
        private void UpdatePriceCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsProcessing) return;

            IsProcessing = true;

            var itemsCount = currentQuantitiesDataGrid.Items.Count;
            for (var i = 0; i < itemsCount; i++)
            {
                var requestForQuoteLineQuantity = currentQuantitiesDataGrid.Items[i] as Lorrania.BusinessObjects.RequestForQuoteLineQuantity;
                requestForQuoteLineQuantity.UpdatedCost = null;
                requestForQuoteLineQuantity.UpdatedPrice = null;
            }

            // The column is found by matching its header text against the same localized label
            // used when it was created; if no header matches, FirstOrDefault returns null and
            // nothing is removed.
            var updatedCostColumn = currentQuantitiesDataGrid.Columns.Where(column =>
                                                                           column.Header != null &&
                                                                           (column.Header as LorraniaDataGridColumnHeader).
                                                                               Content.ToString() ==
                                                                           LorraniaGUILanguage.GetGUIText("Common",
                                                                                                     "UpdatedCost")).
                FirstOrDefault() as LorraniaDataGridCurrencyColumn;
            if(updatedCostColumn != null)
            {
                currentQuantitiesDataGrid.Columns.Remove(updatedCostColumn);
            }

            // Only the first column with the UpdatedPrice header is removed, mirroring the single
            // column the Checked handler inserts.
            var updatedPriceColumn = currentQuantitiesDataGrid.Columns.Where(column =>
                                                                           column.Header != null &&
                                                                           (column.Header as LorraniaDataGridColumnHeader).
                                                                               Content.ToString() ==
                                                                           LorraniaGUILanguage.GetGUIText("Common",
                                                                                                     "UpdatedPrice")).
                FirstOrDefault() as LorraniaDataGridCurrencyColumn;
            if (updatedPriceColumn != null)
            {
                currentQuantitiesDataGrid.Columns.Remove(updatedPriceColumn);
            }

            IsProcessing = false;
        }

        #endregion
    }
}
